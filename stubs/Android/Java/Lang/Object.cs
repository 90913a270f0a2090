// Stand-in for java.lang.Object as bound by Xamarin: the base of every bound type; its Handle is a slot of the JNI stand-in's table.
using System;
using Android.Runtime;

namespace Java.Lang {

	public partial class Object : IJavaObject, IDisposable {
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

		// A zero handle stays zero (the generated constructors then create the Java object); JNI gives such an object a
		// slot of its own when it first needs one (EnsureHandle).
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero)
				Handles.Bind (value, this);
		}

		internal IntPtr EnsureHandle ()
		{
			if (handle == IntPtr.Zero)
				handle = Handles.Add (this);
			return handle;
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

		public T JavaCast<T> () where T : class, IJavaObject => Extensions.JavaCast<T> (this);

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
		}

		// Java's toString: a wrapper of a Java-side object says what that object says.
		public override string ToString () => Handles.Get (handle) is object target && target is not Object ? target.ToString () : base.ToString ();

		public static implicit operator Object (string value) => value == null ? null : new String (value);

		public static explicit operator string (Object value) => value?.ToString ();
	}

	public partial interface ICharSequence : IJavaObject {
	}

	public sealed partial class String : Object, ICharSequence {
		readonly string value;

		public String (string value) { this.value = value; }

		public override string ToString () => value;
	}
}
