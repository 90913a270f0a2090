/*
 * Lets managed code call a Java object that implements the end listener, and lets Java call back
 * into a managed implementation of it. The constructor checks the handle's Java type and keeps a
 * global reference to the object's class. OnEnd looks up the Java method once per instance and
 * invokes it through JNI. n_OnEnd, reached through the delegate that GetOnEndHandler caches, finds
 * the managed peer and forwards the call. Dispose releases the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Braritia.Androidplayer.Listeners {
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.braritia.androidplayer.listeners']/interface[@name='PlayerEndListener']"
	[global::Android.Runtime.Register ("com/braritia/androidplayer/listeners/PlayerEndListener", DoNotGenerateAcw=true)]
	internal class IPlayerEndListenerInvoker : global::Java.Lang.Object, IPlayerEndListener {
		
		/// <summary>
		/// Resolved once, when the type is first used; only Validate reads it, to test incoming
		/// handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/braritia/androidplayer/listeners/PlayerEndListener");
		
		IntPtr class_ref;
		
		public static new IPlayerEndListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPlayerEndListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, before the base takes the handle, so an object of
		/// the wrong Java type throws InvalidCastException before any wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							 JNIEnv.GetClassNameFromInstance (handle), "com.braritia.androidplayer.listeners.PlayerEndListener"));
			return handle;
		}
		
		protected override void Dispose (bool disposing)
		{
			// The reference is deleted once and then zeroed, so calling Dispose a second time
			// skips the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		public IPlayerEndListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame. It is promoted to a global reference here so OnEnd can use it later, and the
			// local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IPlayerEndListenerInvoker); }
		}


#pragma warning disable 0169
		static Delegate cb_onEnd;
		static Delegate GetOnEndHandler ()
		{
			// The delegate is built on first request and reused for every later registration.
			if (cb_onEnd == null) {
				cb_onEnd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnEnd);
			}
			return cb_onEnd;
		}
		
		/// <summary>
		/// Entry point from Java. DoNotTransfer leaves ownership of native__this with the Java
		/// caller, so the wrapper does not free it.
		/// </summary>
		static void n_OnEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Braritia.Androidplayer.Listeners.IPlayerEndListener __this = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Listeners.IPlayerEndListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnEnd ();
		}
#pragma warning restore 0169
		
		IntPtr id_onEnd;
		public unsafe void OnEnd ()
		{
			// The method ID is cached per instance and resolved against this object's own class on
			// the first call.
			if (id_onEnd == IntPtr.Zero)
				id_onEnd = JNIEnv.GetMethodID (class_ref, "onEnd", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onEnd);
		}
		
	}
}
