/*
 * Binds the Java StickyGridHeadersGridView widget, a GridView subclass, to C#. Each constructor
 * creates the Java peer. When the C# object is a subclass, it asks JNI to create an instance of
 * that subclass's Java type; otherwise it calls the named constructor of this class directly.
 * Adapter and SetAreHeadersSticky use a virtual Java call when the object is exactly this type.
 * For a subclass they make a non-virtual call to this class's implementation, so that a C#
 * override which calls base does not loop back into itself. The n_ callbacks let Java code reach
 * C# overrides.
 */
using System;
using Android.Runtime;

namespace Com.Zenrirel.Widget.Stickygridheaders {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenrirel.widget.stickygridheaders']/class[@name='StickyGridHeadersGridView']"
	[global::Android.Runtime.Register ("com/zenrirel/widget/stickygridheaders/StickyGridHeadersGridView", DoNotGenerateAcw=true)]
	public class StickyGridHeadersGridView : global::Android.Widget.GridView {

		/// <summary>
		/// The new modifier hides GridView's own handle, so class_ref resolves this Java class and
		/// not the base class. It is filled on the first FindClass call.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zenrirel/widget/stickygridheaders/StickyGridHeadersGridView", ref java_class_handle);
			}
		}

		/// <summary>
		/// The non-virtual branches below use this to choose this class's Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StickyGridHeadersGridView); }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped, so no Java constructor runs.
		/// </summary>
		protected StickyGridHeadersGridView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_;
		/// <summary>
		/// Method IDs are kept in static fields because they are always resolved against the same
		/// fixed class_ref.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe StickyGridHeadersGridView (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java peer exists, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A C# subclass has its own Java type. Creating the instance from GetType() and
				// the signature string builds that type, so Java calls reach the subclass's
				// overrides.
				if (GetType () != typeof (StickyGridHeadersGridView)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Creation is split into two steps. SetHandle ties this C# object to the newly
					// allocated Java instance before FinishCreateInstance runs the Java
					// constructor on it.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
					return;
				}

				// When the type matches exactly, the <init> ID is looked up once and cached in the
				// static field.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			} finally {
			}
		}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		/// <summary>
		/// This follows the same creation path as the one-argument constructor, with the attribute
		/// set added as the second argument.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe StickyGridHeadersGridView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () != typeof (StickyGridHeadersGridView)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
			} finally {
			}
		}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		/// <summary>
		/// This follows the same creation path again, with the int passed as the third constructor
		/// argument.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe StickyGridHeadersGridView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () != typeof (StickyGridHeadersGridView)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
			} finally {
			}
		}

		static Delegate cb_getAdapter;
#pragma warning disable 0169
		/// <summary>
		/// The wrapped delegate is created once and then reused for every registration request.
		/// </summary>
		static Delegate GetGetAdapterHandler ()
		{
			if (cb_getAdapter == null)
				cb_getAdapter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAdapter);
			return cb_getAdapter;
		}

		/// <summary>
		/// Java calls this when getAdapter runs on an object that has a C# peer, which lets a C#
		/// override of Adapter answer. ToLocalJniHandle gives Java a new local reference to the
		/// result.
		/// </summary>
		static IntPtr n_GetAdapter (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenrirel.Widget.Stickygridheaders.StickyGridHeadersGridView __this = global::Java.Lang.Object.GetObject<global::Com.Zenrirel.Widget.Stickygridheaders.StickyGridHeadersGridView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Adapter);
		}
#pragma warning restore 0169

		static Delegate cb_setAdapter_Landroid_widget_ListAdapter_;
#pragma warning disable 0169
		static Delegate GetSetAdapter_Landroid_widget_ListAdapter_Handler ()
		{
			if (cb_setAdapter_Landroid_widget_ListAdapter_ == null)
				cb_setAdapter_Landroid_widget_ListAdapter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAdapter_Landroid_widget_ListAdapter_);
			return cb_setAdapter_Landroid_widget_ListAdapter_;
		}

		/// <summary>
		/// The adapter handle is borrowed from Java. It is wrapped and assigned through the
		/// property, so any C# override of the setter runs.
		/// </summary>
		static void n_SetAdapter_Landroid_widget_ListAdapter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_adapter)
		{
			global::Com.Zenrirel.Widget.Stickygridheaders.StickyGridHeadersGridView __this = global::Java.Lang.Object.GetObject<global::Com.Zenrirel.Widget.Stickygridheaders.StickyGridHeadersGridView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.IListAdapter adapter = global::Java.Lang.Object.GetObject<global::Android.Widget.IListAdapter> (native_adapter, JniHandleOwnership.DoNotTransfer);
			__this.Adapter = adapter;
		}
#pragma warning restore 0169

		static IntPtr id_getAdapter;
		static IntPtr id_setAdapter_Landroid_widget_ListAdapter_;
		public override unsafe global::Android.Widget.IListAdapter Adapter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenrirel.widget.stickygridheaders']/class[@name='StickyGridHeadersGridView']/method[@name='getAdapter' and count(parameter)=0]"
			[Register ("getAdapter", "()Landroid/widget/ListAdapter;", "GetGetAdapterHandler")]
			get {
				if (id_getAdapter == IntPtr.Zero)
					id_getAdapter = JNIEnv.GetMethodID (class_ref, "getAdapter", "()Landroid/widget/ListAdapter;");
				try {
					// If the object is exactly this type, a plain virtual call is made. For a
					// subclass, the call is a non-virtual call to this class's getAdapter, which
					// stops Java from dispatching back into the C# override. That branch looks up
					// its method ID on every call instead of caching it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Widget.IListAdapter> (JNIEnv.CallObjectMethod  (Handle, id_getAdapter), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Widget.IListAdapter> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAdapter", "()Landroid/widget/ListAdapter;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenrirel.widget.stickygridheaders']/class[@name='StickyGridHeadersGridView']/method[@name='setAdapter' and count(parameter)=1 and parameter[1][@type='android.widget.ListAdapter']]"
			[Register ("setAdapter", "(Landroid/widget/ListAdapter;)V", "GetSetAdapter_Landroid_widget_ListAdapter_Handler")]
			set {
				// The setter uses its own static ID field, resolved once with the setAdapter
				// signature.
				if (id_setAdapter_Landroid_widget_ListAdapter_ == IntPtr.Zero)
					id_setAdapter_Landroid_widget_ListAdapter_ = JNIEnv.GetMethodID (class_ref, "setAdapter", "(Landroid/widget/ListAdapter;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The adapter goes to Java as the single object argument.
					__args [0] = new JValue (value);
					// The same branching as in the getter: a virtual call for the exact type, and
					// a non-virtual call to this class for subclasses.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setAdapter_Landroid_widget_ListAdapter_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAdapter", "(Landroid/widget/ListAdapter;)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_setAreHeadersSticky_Z;
#pragma warning disable 0169
		static Delegate GetSetAreHeadersSticky_ZHandler ()
		{
			if (cb_setAreHeadersSticky_Z == null)
				cb_setAreHeadersSticky_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAreHeadersSticky_Z);
			return cb_setAreHeadersSticky_Z;
		}

		/// <summary>
		/// Lets Java calls to setAreHeadersSticky reach a C# override of SetAreHeadersSticky.
		/// </summary>
		static void n_SetAreHeadersSticky_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Zenrirel.Widget.Stickygridheaders.StickyGridHeadersGridView __this = global::Java.Lang.Object.GetObject<global::Com.Zenrirel.Widget.Stickygridheaders.StickyGridHeadersGridView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAreHeadersSticky (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setAreHeadersSticky_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenrirel.widget.stickygridheaders']/class[@name='StickyGridHeadersGridView']/method[@name='setAreHeadersSticky' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAreHeadersSticky", "(Z)V", "GetSetAreHeadersSticky_ZHandler")]
		public virtual unsafe void SetAreHeadersSticky (bool p0)
		{
			// Cached statically like the other IDs of this class. The subclass branch below
			// resolves its own ID each time it runs.
			if (id_setAreHeadersSticky_Z == IntPtr.Zero)
				id_setAreHeadersSticky_Z = JNIEnv.GetMethodID (class_ref, "setAreHeadersSticky", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The C# bool is passed as the Java boolean that the (Z)V signature expects.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAreHeadersSticky_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAreHeadersSticky", "(Z)V"), __args);
			} finally {
			}
		}
	}
}
