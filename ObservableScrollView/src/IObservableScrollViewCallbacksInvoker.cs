/*
 * Lets C# code call a Java object that implements ObservableScrollViewCallbacks through JNI, and
 * lets Java call into a managed implementation of the same three methods. The constructor checks
 * the handle's type and pins the instance's runtime class as a global reference. Each outgoing
 * call looks up its method ID against that class on first use and passes its arguments in a
 * stack-allocated JValue array. Incoming calls go through cached static delegates that wrap the n_
 * methods, which find the managed object for the Java handle and forward the call.
 */
using System;
using Android.Runtime;
using Android.Views;

namespace Com.Github.Solberen.Android.Observablescrollview {


	[global::Android.Runtime.Register ("com/github/solberen/android/observablescrollview/ObservableScrollViewCallbacks", DoNotGenerateAcw=true)]
	internal class IObservableScrollViewCallbacksInvoker : global::Java.Lang.Object, global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks {
		/// <summary>
		/// Resolved once per process. Validate uses it to check every handle passed to the
		/// constructor.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/github/solberen/android/observablescrollview/ObservableScrollViewCallbacks");

		/// <summary>
		/// Global reference to the instance's own Java class, which may be a subclass, so method
		/// IDs resolve against the real class. It stays valid from the constructor until Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException before the base object takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.github.solberen.android.observablescrollview.ObservableScrollViewCallbacks"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and reset make a second Dispose skip DeleteGlobalRef instead of
			// freeing the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IObservableScrollViewCallbacksInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference and the local one is deleted at once, so
			// the local reference table does not fill.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IObservableScrollViewCallbacksInvoker); }
		}

		static Delegate cb_onDownMotionEvent;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first request and reuses the static copy afterwards.
		/// JNINativeWrapper wraps n_OnDownMotionEvent so Java can call it.
		/// </summary>
		static Delegate GetOnDownMotionEventHandler ()
		{
			if (cb_onDownMotionEvent == null)
				cb_onDownMotionEvent = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDownMotionEvent);
			return cb_onDownMotionEvent;
		}

		/// <summary>
		/// DoNotTransfer leaves ownership of native__this with the Java caller. The lookup only
		/// finds or creates the managed wrapper for that handle.
		/// </summary>
		static void n_OnDownMotionEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks __this = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDownMotionEvent ();
		}
#pragma warning restore 0169

		IntPtr id_onDownMotionEvent;
		public void OnDownMotionEvent ()
		{
			// The method ID is cached per instance, and zero means it has not been looked up yet.
			// "()V" matches a method with no arguments and a void result.
			if (id_onDownMotionEvent == IntPtr.Zero)
				id_onDownMotionEvent = JNIEnv.GetMethodID (class_ref, "onDownMotionEvent", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onDownMotionEvent);
		}

		static Delegate cb_onScrollChanged_IZZ;
#pragma warning disable 0169
		static Delegate GetOnScrollChanged_IZZHandler ()
		{
			if (cb_onScrollChanged_IZZ == null)
				cb_onScrollChanged_IZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool, bool>) n_OnScrollChanged_IZZ);
			return cb_onScrollChanged_IZZ;
		}

		/// <summary>
		/// The int and two bools arrive already unboxed, matching the (IZZ) signature, and are
		/// passed straight on.
		/// </summary>
		static void n_OnScrollChanged_IZZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1, bool p2)
		{
			global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks __this = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnScrollChanged (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onScrollChanged_IZZ;
		public unsafe void OnScrollChanged (int p0, bool p1, bool p2)
		{
			if (id_onScrollChanged_IZZ == IntPtr.Zero)
				id_onScrollChanged_IZZ = JNIEnv.GetMethodID (class_ref, "onScrollChanged", "(IZZ)V");
			// Three slots, filled in the same order as the "(IZZ)V" signature. A mismatch in order
			// or count would pass the values to the wrong Java parameters.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_onScrollChanged_IZZ, __args);
		}

		static Delegate cb_onUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_;
#pragma warning disable 0169
		static Delegate GetOnUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_Handler ()
		{
			if (cb_onUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_ == null)
				cb_onUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_);
			return cb_onUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_;
		}

		static void n_OnUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks __this = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ScrollState argument is wrapped without taking ownership, because the caller's
			// reference is released when the JNI call returns.
			global::Com.Github.Solberen.Android.Observablescrollview.ScrollState p0 = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.ScrollState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnUpOrCancelMotionEvent (p0);
		}
#pragma warning restore 0169

		IntPtr id_onUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_;
		public unsafe void OnUpOrCancelMotionEvent (global::Com.Github.Solberen.Android.Observablescrollview.ScrollState p0)
		{
			if (id_onUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_ == IntPtr.Zero)
				id_onUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_ = JNIEnv.GetMethodID (class_ref, "onUpOrCancelMotionEvent", "(Lcom/github/solberen/android/observablescrollview/ScrollState;)V");
			JValue* __args = stackalloc JValue [1];
			// Built from an object, so the JValue carries p0's Java handle.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_, __args);
		}

	}

}
