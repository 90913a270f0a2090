/*
 * Wraps a Java object that implements the start listener so managed code can call it, and gives
 * Java a route back into managed implementations. Validate and the constructor reject handles of
 * the wrong Java type and keep a global reference to the object's class. OnStart resolves the Java
 * method on its first call and invokes it through JNI. n_OnStart, whose delegate GetOnStartHandler
 * builds once, maps the Java receiver to its managed peer and calls OnStart on it. Dispose frees
 * the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Braritia.Androidplayer.Listeners {
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.braritia.androidplayer.listeners']/interface[@name='PlayerStartListener']"
	[global::Android.Runtime.Register ("com/braritia/androidplayer/listeners/PlayerStartListener", DoNotGenerateAcw=true)]
	internal class IPlayerStartListenerInvoker : global::Java.Lang.Object, IPlayerStartListener {
		
		/// <summary>
		/// Looked up a single time per process run and used only to type-check handles in Validate.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/braritia/androidplayer/listeners/PlayerStartListener");
		
		IntPtr class_ref;
		
		public static new IPlayerStartListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPlayerStartListener> (handle, transfer);
		}

		/// <summary>
		/// Because this runs as the argument to the base constructor, a mismatched object raises
		/// InvalidCastException before the base ever wraps the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							 JNIEnv.GetClassNameFromInstance (handle), "com.braritia.androidplayer.listeners.PlayerStartListener"));
			return handle;
		}
		
		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a repeated Dispose finds nothing to delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		public IPlayerStartListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference from GetObjectClass is local to this JNI frame. It is copied to
			// a global reference that OnStart can use on later calls, and the local copy is
			// released.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IPlayerStartListenerInvoker); }
		}


#pragma warning disable 0169
		static Delegate cb_onStart;
		static Delegate GetOnStartHandler ()
		{
			// Built lazily on the first request; later requests return the same delegate.
			if (cb_onStart == null) {
				cb_onStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStart);
			}
			return cb_onStart;
		}
		
		/// <summary>
		/// Called from Java with a raw receiver handle. DoNotTransfer keeps ownership with the
		/// caller.
		/// </summary>
		static void n_OnStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Braritia.Androidplayer.Listeners.IPlayerStartListener __this = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Listeners.IPlayerStartListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStart ();
		}
#pragma warning restore 0169
		
		IntPtr id_onStart;
		public unsafe void OnStart ()
		{
			// Each instance resolves the ID once, against the class saved by the constructor.
			if (id_onStart == IntPtr.Zero)
				id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onStart);
		}
		
	}
}
