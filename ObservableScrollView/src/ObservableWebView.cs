/*
 * Wraps a Java scrolling WebView so managed code can create it, read its vertical scroll offset,
 * scroll it, save and restore its state, and attach scroll callbacks and a touch-interception
 * parent. Every instance member follows the same path: look up a JNI method ID once and cache it
 * in a static field, then either call the Java method virtually or, for managed subclasses, call
 * the Java implementation directly. Each static n_ method is the reverse path. Java invokes it
 * through the delegate that its Get…Handler method creates once, and it finds the managed peer and
 * calls the matching virtual member. The class reference, method IDs and delegates are static and
 * are shared by all instances.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;

namespace Com.Github.Solberen.Android.Observablescrollview
{
	/// <summary>
	/// DoNotGenerateAcw binds this type to the existing Java class named here, so no separate Java
	/// wrapper class is produced for this type itself.
	/// </summary>
	[Register("com/github/solberen/android/observablescrollview/ObservableWebView", DoNotGenerateAcw = true)]
	public class ObservableWebView : WebView, IScrollable
	{
		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref, then reused by every later
		/// lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// The constructor IDs stay zero until the first construction of an exact ObservableWebView
		/// with the matching signature. Subclass construction resolves its constructor by signature
		/// string instead.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		/// <summary>
		/// Each cb_ field holds a delegate that is created once by its Get…Handler method and kept
		/// alive in a static field, so Java can keep calling into it. Each id_ field beside it
		/// caches the JNI method ID for the outgoing call.
		/// </summary>
		static Delegate cb_getCurrentScrollY;
		static IntPtr id_getCurrentScrollY;
		static Delegate cb_onRestoreInstanceState_Landroid_os_Parcelable_;
		static IntPtr id_onRestoreInstanceState_Landroid_os_Parcelable_;
		static Delegate cb_onSaveInstanceState;
		static IntPtr id_onSaveInstanceState;
		static Delegate cb_scrollVerticallyTo_I;
		static IntPtr id_scrollVerticallyTo_I;
		static Delegate cb_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_;
		static IntPtr id_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_;
		static Delegate cb_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_;
		static IntPtr id_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_;

		/// <summary>
		/// Resolves the Java class on each read, but FindClass caches the result in
		/// java_class_handle, so only the first read does the actual lookup.
		/// </summary>
		internal static IntPtr class_ref
		{
			get
			{
				return JNIEnv.FindClass("com/github/solberen/android/observablescrollview/ObservableWebView", ref java_class_handle);
			}
		}

		/// <summary>
		/// Each wrapper method compares GetType() with ThresholdType. On a match it makes a virtual
		/// call on Handle. Otherwise it makes a nonvirtual call on ThresholdClass, which runs this
		/// Java class's own implementation.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get
			{
				return class_ref;
			}
		}

		protected override Type ThresholdType
		{
			get
			{
				return typeof(ObservableWebView);
			}
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. transfer says whether
		/// this wrapper takes ownership of javaReference.
		/// </summary>
		protected ObservableWebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// The base call passes IntPtr.Zero, so the body below decides how the Java object is
		/// created.
		/// </summary>
		[Register(".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ObservableWebView(Context p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java object already exists and this managed peer is
			// being attached to it, so a second Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// The argument buffer lives on the stack and is valid only for the JNI calls in this
			// constructor.
			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(p0);
			// For a managed subclass, the instance is created from the runtime type and the
			// signature string, so the Java class registered for that subclass is instantiated
			// instead of the base class.
			if (GetType() != typeof(ObservableWebView))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;)V", args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;)V", args);
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;)V");
			// Creation is split into two steps. StartCreateInstance allocates the object, and
			// SetHandle takes its local reference, so the peer has a Handle before
			// FinishCreateInstance runs the Java constructor and any callbacks that constructor
			// makes.
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_, args);
		}

		/// <summary>
		/// Same two-path creation as the one-argument constructor, with the context and attribute
		/// set packed into two JValues.
		/// </summary>
		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe ObservableWebView(Context p0, IAttributeSet p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* args = stackalloc JValue[2];
			args[0] = new JValue(p0);
			args[1] = new JValue(p1);
			if (GetType() != typeof(ObservableWebView))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, args);
		}

		/// <summary>
		/// Same creation pattern, with a third int argument. All three values go into the stack
		/// buffer in the order of the JNI signature.
		/// </summary>
		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe ObservableWebView(Context p0, IAttributeSet p1, int p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* args = stackalloc JValue[3];
			args[0] = new JValue(p0);
			args[1] = new JValue(p1);
			args[2] = new JValue(p2);
			if (GetType() != typeof(ObservableWebView))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, args);
		}

		/// <summary>
		/// Named by the Register attribute on CurrentScrollY. It builds the native-callable
		/// delegate the first time and returns the cached one after that.
		/// </summary>
		static Delegate GetGetCurrentScrollYHandler()
		{
			if (cb_getCurrentScrollY == null)
				cb_getCurrentScrollY = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetCurrentScrollY));
			return cb_getCurrentScrollY;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides getCurrentScrollY. DoNotTransfer is
		/// used because the reference belongs to the JNI caller. The call goes through the virtual
		/// property, so the managed override runs.
		/// </summary>
		static int n_GetCurrentScrollY(IntPtr jnienv, IntPtr native__this)
		{
			ObservableWebView self = Java.Lang.Object.GetObject<ObservableWebView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return self.CurrentScrollY;
		}

		public virtual int CurrentScrollY
		{
			[Register("getCurrentScrollY", "()I", "GetGetCurrentScrollYHandler")]
			get
			{
				if (id_getCurrentScrollY == IntPtr.Zero)
					id_getCurrentScrollY = JNIEnv.GetMethodID(class_ref, "getCurrentScrollY", "()I");

				// The nonvirtual branch keeps a managed override that reads base.CurrentScrollY
				// from dispatching back into itself through Java. The method ID on this branch is
				// looked up on every call and is not cached.
				if (GetType() == ThresholdType)
					return JNIEnv.CallIntMethod(Handle, id_getCurrentScrollY);
				return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getCurrentScrollY", "()I"));
			}
		}

		static Delegate GetOnRestoreInstanceState_Landroid_os_Parcelable_Handler()
		{
			if (cb_onRestoreInstanceState_Landroid_os_Parcelable_ == null)
				cb_onRestoreInstanceState_Landroid_os_Parcelable_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_OnRestoreInstanceState_Landroid_os_Parcelable_));
			return cb_onRestoreInstanceState_Landroid_os_Parcelable_;
		}

		/// <summary>
		/// Wraps the incoming Parcelable without taking ownership, then hands it to the virtual
		/// managed method.
		/// </summary>
		static void n_OnRestoreInstanceState_Landroid_os_Parcelable_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ObservableWebView self = Java.Lang.Object.GetObject<ObservableWebView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IParcelable state = Java.Lang.Object.GetObject<IParcelable>(native_p0, JniHandleOwnership.DoNotTransfer);
			self.OnRestoreInstanceState(state);
		}

		[Register("onRestoreInstanceState", "(Landroid/os/Parcelable;)V", "GetOnRestoreInstanceState_Landroid_os_Parcelable_Handler")]
		public virtual unsafe void OnRestoreInstanceState(IParcelable p0)
		{
			if (id_onRestoreInstanceState_Landroid_os_Parcelable_ == IntPtr.Zero)
				id_onRestoreInstanceState_Landroid_os_Parcelable_ = JNIEnv.GetMethodID(class_ref, "onRestoreInstanceState", "(Landroid/os/Parcelable;)V");

			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(p0);
			// The exact type gets a plain virtual call. A subclass gets a nonvirtual call, for the
			// same reason as in CurrentScrollY.
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_onRestoreInstanceState_Landroid_os_Parcelable_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onRestoreInstanceState", "(Landroid/os/Parcelable;)V"), args);
		}

		static Delegate GetOnSaveInstanceStateHandler()
		{
			if (cb_onSaveInstanceState == null)
				cb_onSaveInstanceState = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_OnSaveInstanceState));
			return cb_onSaveInstanceState;
		}

		/// <summary>
		/// ToLocalJniHandle turns the managed result into a local JNI reference that Java can use
		/// as this method's return value.
		/// </summary>
		static IntPtr n_OnSaveInstanceState(IntPtr jnienv, IntPtr native__this)
		{
			ObservableWebView self = Java.Lang.Object.GetObject<ObservableWebView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(self.OnSaveInstanceState());
		}

		[Register("onSaveInstanceState", "()Landroid/os/Parcelable;", "GetOnSaveInstanceStateHandler")]
		public virtual IParcelable OnSaveInstanceState()
		{
			if (id_onSaveInstanceState == IntPtr.Zero)
				id_onSaveInstanceState = JNIEnv.GetMethodID(class_ref, "onSaveInstanceState", "()Landroid/os/Parcelable;");

			// CallObjectMethod returns a new local reference. TransferLocalRef lets the returned
			// wrapper take ownership of it and release it.
			if (GetType() == ThresholdType)
				return Java.Lang.Object.GetObject<IParcelable>(JNIEnv.CallObjectMethod(Handle, id_onSaveInstanceState), JniHandleOwnership.TransferLocalRef);
			return Java.Lang.Object.GetObject<IParcelable>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onSaveInstanceState", "()Landroid/os/Parcelable;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetScrollVerticallyTo_IHandler()
		{
			if (cb_scrollVerticallyTo_I == null)
				cb_scrollVerticallyTo_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int>(n_ScrollVerticallyTo_I));
			return cb_scrollVerticallyTo_I;
		}

		/// <summary>
		/// Entry point from Java for a scrollVerticallyTo call. It passes the int through unchanged
		/// to the virtual managed method.
		/// </summary>
		static void n_ScrollVerticallyTo_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			ObservableWebView self = Java.Lang.Object.GetObject<ObservableWebView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			self.ScrollVerticallyTo(p0);
		}

		[Register("scrollVerticallyTo", "(I)V", "GetScrollVerticallyTo_IHandler")]
		public virtual unsafe void ScrollVerticallyTo(int p0)
		{
			if (id_scrollVerticallyTo_I == IntPtr.Zero)
				id_scrollVerticallyTo_I = JNIEnv.GetMethodID(class_ref, "scrollVerticallyTo", "(I)V");

			// The target offset goes into a one-element stack buffer. Its meaning and range are
			// decided by the Java implementation.
			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(p0);
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_scrollVerticallyTo_I, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "scrollVerticallyTo", "(I)V"), args);
		}

		static Delegate GetSetScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_Handler()
		{
			if (cb_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ == null)
				cb_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_));
			return cb_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_;
		}

		/// <summary>
		/// Resolves both the view and the callbacks object from Java references without owning
		/// them, then calls the virtual setter.
		/// </summary>
		static void n_SetScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ObservableWebView self = Java.Lang.Object.GetObject<ObservableWebView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IObservableScrollViewCallbacks callbacks = Java.Lang.Object.GetObject<IObservableScrollViewCallbacks>(native_p0, JniHandleOwnership.DoNotTransfer);
			self.SetScrollViewCallbacks(callbacks);
		}

		[Register("setScrollViewCallbacks", "(Lcom/github/solberen/android/observablescrollview/ObservableScrollViewCallbacks;)V", "GetSetScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_Handler")]
		public virtual unsafe void SetScrollViewCallbacks(IObservableScrollViewCallbacks p0)
		{
			if (id_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ == IntPtr.Zero)
				id_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_ = JNIEnv.GetMethodID(class_ref, "setScrollViewCallbacks", "(Lcom/github/solberen/android/observablescrollview/ObservableScrollViewCallbacks;)V");

			JValue* args = stackalloc JValue[1];
			// The callbacks object is passed as a JNI reference, so the Java view holds the
			// Java-side object and not the managed wrapper.
			args[0] = new JValue(p0);
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setScrollViewCallbacks", "(Lcom/github/solberen/android/observablescrollview/ObservableScrollViewCallbacks;)V"), args);
		}

		static Delegate GetSetTouchInterceptionViewGroup_Landroid_view_ViewGroup_Handler()
		{
			if (cb_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_ == null)
				cb_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetTouchInterceptionViewGroup_Landroid_view_ViewGroup_));
			return cb_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_;
		}

		/// <summary>
		/// Wraps the Java ViewGroup reference without taking ownership and forwards it to the
		/// virtual setter.
		/// </summary>
		static void n_SetTouchInterceptionViewGroup_Landroid_view_ViewGroup_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ObservableWebView self = Java.Lang.Object.GetObject<ObservableWebView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ViewGroup viewGroup = Java.Lang.Object.GetObject<ViewGroup>(native_p0, JniHandleOwnership.DoNotTransfer);
			self.SetTouchInterceptionViewGroup(viewGroup);
		}

		[Register("setTouchInterceptionViewGroup", "(Landroid/view/ViewGroup;)V", "GetSetTouchInterceptionViewGroup_Landroid_view_ViewGroup_Handler")]
		public virtual unsafe void SetTouchInterceptionViewGroup(ViewGroup p0)
		{
			if (id_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_ == IntPtr.Zero)
				id_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID(class_ref, "setTouchInterceptionViewGroup", "(Landroid/view/ViewGroup;)V");

			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(p0);
			// Same virtual-or-nonvirtual split as the other wrappers. The method ID on the
			// subclass path is fetched on every call.
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setTouchInterceptionViewGroup_Landroid_view_ViewGroup_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setTouchInterceptionViewGroup", "(Landroid/view/ViewGroup;)V"), args);
		}
	}
}
