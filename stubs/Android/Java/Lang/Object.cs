// Stand-in for java.lang.Object as bound by Xamarin: the base of every bound type; its Handle is a slot of the JNI stand-in's table.
using System;
using Android.Runtime;

namespace Java.Lang {

	public class Object : IJavaObject, IDisposable {
		IntPtr handle;

		public Object ()
		{
			handle = Handles.Add (this);
		}

		protected Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				value = Handles.Add (this);
			handle = value;
			Peers.Bind (value, this);
		}

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => GetType ();

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return Peers.Get<T> (handle);
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return Peers.Get<T> (handle);
		}

		public T JavaCast<T> () where T : class, IJavaObject => Peers.Get<T> (handle);

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
		}

		public static implicit operator Object (string value) => value == null ? null : new String (value);

		public static explicit operator string (Object value) => value?.ToString ();
	}

	public interface ICharSequence : IJavaObject {
	}

	public sealed class String : Object, ICharSequence {
		readonly string value;

		public String (string value) { this.value = value; }

		public override string ToString () => value;
	}
}
