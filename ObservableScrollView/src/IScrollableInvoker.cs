/*
 * Lets C# code drive a Java object that implements Scrollable through JNI: it can read its current
 * vertical scroll, scroll it to a position, attach an ObservableScrollViewCallbacks listener and
 * set a ViewGroup. Static n_ entry points, wrapped in cached delegates, let Java call the same
 * members on a managed implementation instead. The constructor checks the handle's type and keeps
 * a global reference to the instance's class. Each outgoing call resolves its method ID against
 * that class on first use and caches the ID in a per-instance field.
 */
using System;
using Android.Runtime;
using Android.Views;

namespace Com.Github.Solberen.Android.Observablescrollview {


	[global::Android.Runtime.Register ("com/github/solberen/android/observablescrollview/Scrollable", DoNotGenerateAcw=true)]
	internal class IScrollableInvoker : global::Java.Lang.Object, global::Com.Github.Solberen.Android.Observablescrollview.IScrollable {
		/// <summary>
		/// Looked up once for the type. Validate uses it to reject handles whose object does not
		/// implement Scrollable.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/github/solberen/android/observablescrollview/Scrollable");

		/// <summary>
		/// Holds the runtime class of the wrapped object, so GetMethodID finds overrides in
		/// subclasses. Released in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Github.Solberen.Android.Observablescrollview.IScrollable GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IScrollable> (handle, transfer);
		}

		/// <summary>
		/// Called before the base constructor stores the handle, so a mismatched object fails with
		/// InvalidCastException and is never wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.github.solberen.android.observablescrollview.Scrollable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Clearing class_ref after deleting it keeps repeated Dispose calls from deleting the
			// same global reference again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IScrollableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference exists only for this JNI frame. The global copy outlives
			// it for later calls, and the local one is freed right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Hands the base type the instance's actual class and this wrapper type, rather than the
		/// Scrollable interface.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IScrollableInvoker); }
		}

		static Delegate cb_getCurrentScrollY;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created once and cached in the static field, and later requests return
		/// that same delegate.
		/// </summary>
		static Delegate GetGetCurrentScrollYHandler ()
		{
			if (cb_getCurrentScrollY == null)
				cb_getCurrentScrollY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentScrollY);
			return cb_getCurrentScrollY;
		}

		/// <summary>
		/// A Func is used here because getCurrentScrollY returns an int to Java. The value comes
		/// from the managed implementation's CurrentScrollY.
		/// </summary>
		static int n_GetCurrentScrollY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Github.Solberen.Android.Observablescrollview.IScrollable __this = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IScrollable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentScrollY;
		}
#pragma warning restore 0169

		IntPtr id_getCurrentScrollY;
		public unsafe int CurrentScrollY {
			get {
				// "()I" means no arguments and an int result. CallIntMethod returns that int to
				// the caller unchanged.
				if (id_getCurrentScrollY == IntPtr.Zero)
					id_getCurrentScrollY = JNIEnv.GetMethodID (class_ref, "getCurrentScrollY", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getCurrentScrollY);
			}
		}

		static Delegate cb_scrollVerticallyTo_I;
#pragma warning disable 0169
		static Delegate GetScrollVerticallyTo_IHandler ()
		{
			if (cb_scrollVerticallyTo_I == null)
				cb_scrollVerticallyTo_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ScrollVerticallyTo_I);
			return cb_scrollVerticallyTo_I;
		}

		/// <summary>
		/// p0 is the target vertical position in the form Java passed it, forwarded without checks
		/// or clamping.
		/// </summary>
		static void n_ScrollVerticallyTo_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Github.Solberen.Android.Observablescrollview.IScrollable __this = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IScrollable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ScrollVerticallyTo (p0);
		}
#pragma warning restore 0169

		IntPtr id_scrollVerticallyTo_I;
		public unsafe void ScrollVerticallyTo (int p0)
		{
			if (id_scrollVerticallyTo_I == IntPtr.Zero)
				id_scrollVerticallyTo_I = JNIEnv.GetMethodID (class_ref, "scrollVerticallyTo", "(I)V");
			// One slot for the single int matching "(I)V". stackalloc memory is released when the
			// method returns.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_scrollVerticallyTo_I, __args);
		}

		static Delegate cb_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_;
#pragma warning disable 0169
		static Delegate GetSetScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_Handler ()
		{
			if (cb_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ == null)
				cb_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_);
			return cb_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_;
		}

		static void n_SetScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Solberen.Android.Observablescrollview.IScrollable __this = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IScrollable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The callbacks object arrives as a raw handle and is wrapped as
			// IObservableScrollViewCallbacks without taking ownership. A Java-side implementation
			// gets an IObservableScrollViewCallbacksInvoker.
			global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks p0 = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetScrollViewCallbacks (p0);
		}
#pragma warning restore 0169

		IntPtr id_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_;
		/// <summary>
		/// Passes the listener's Java handle to setScrollViewCallbacks. After this, scroll events
		/// from the Java view reach p0 through its callback methods.
		/// </summary>
		public unsafe void SetScrollViewCallbacks (global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks p0)
		{
			if (id_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ == IntPtr.Zero)
				id_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ = JNIEnv.GetMethodID (class_ref, "setScrollViewCallbacks", "(Lcom/github/solberen/android/observablescrollview/ObservableScrollViewCallbacks;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_, __args);
		}

		static Delegate cb_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_;
#pragma warning disable 0169
		static Delegate GetSetTouchInterceptionViewGroup_Landroid_view_ViewGroup_Handler ()
		{
			if (cb_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_ == null)
				cb_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTouchInterceptionViewGroup_Landroid_view_ViewGroup_);
			return cb_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_;
		}

		static void n_SetTouchInterceptionViewGroup_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Github.Solberen.Android.Observablescrollview.IScrollable __this = global::Java.Lang.Object.GetObject<global::Com.Github.Solberen.Android.Observablescrollview.IScrollable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ViewGroup is wrapped as a managed Android.Views.ViewGroup, and ownership of
			// native_p0 stays with the caller.
			global::Android.Views.ViewGroup p0 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTouchInterceptionViewGroup (p0);
		}
#pragma warning restore 0169

		IntPtr id_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_;
		public unsafe void SetTouchInterceptionViewGroup (global::Android.Views.ViewGroup p0)
		{
			if (id_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_ == IntPtr.Zero)
				id_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID (class_ref, "setTouchInterceptionViewGroup", "(Landroid/view/ViewGroup;)V");
			// The single JValue carries the ViewGroup's Java handle, matching the one object
			// parameter in "(Landroid/view/ViewGroup;)V".
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_, __args);
		}

	}

}
