/*
 * Wraps a Java object that implements StickyGridHeadersBaseAdapter so that C# code can use it as
 * IStickyGridHeadersBaseAdapter. The constructor checks the handle's class and keeps a global
 * reference to the object's runtime class. Each member then resolves its JNI method ID against
 * that class the first time it runs, and calls it on the object's handle. The static n_ callbacks
 * work in the other direction: Java calls them, they find the managed object for the handle, and
 * they call its member. Dispose frees the class reference before the base object is disposed.
 */
using System;
using Android.Runtime;

namespace Com.Zenrirel.Widget.Stickygridheaders {

	[global::Android.Runtime.Register ("com/zenrirel/widget/stickygridheaders/StickyGridHeadersBaseAdapter", DoNotGenerateAcw=true)]
	internal class IStickyGridHeadersBaseAdapterInvoker : global::Java.Lang.Object, IStickyGridHeadersBaseAdapter {

		/// <summary>
		/// Looked up once when the type is initialized. Validate uses it only to test whether an
		/// instance implements the Java interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/zenrirel/widget/stickygridheaders/StickyGridHeadersBaseAdapter");

		/// <summary>
		/// A global reference to the wrapped object's concrete class, not to the interface. Method
		/// IDs are resolved against it, so any implementing class works. This instance owns it, and
		/// Dispose frees it.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapter GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapter> (handle, transfer);
		}

		/// <summary>
		/// This runs before the base constructor takes the handle. A handle of the wrong class
		/// throws InvalidCastException and is never wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.zenrirel.widget.stickygridheaders.StickyGridHeadersBaseAdapter"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The guard and the zeroing after it make a second Dispose call skip the delete, so an
			// already freed reference is never deleted twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IStickyGridHeadersBaseAdapterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid inside the current JNI
			// frame. It is promoted to a global reference so it lasts as long as this wrapper, and
			// the local reference is then released right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IStickyGridHeadersBaseAdapterInvoker); }
		}

		/// <summary>
		/// The delegate is cached so the callback is wrapped only once, however often the handler
		/// is asked for.
		/// </summary>
		static Delegate cb_getNumHeaders;
#pragma warning disable 0169
		static Delegate GetGetNumHeadersHandler ()
		{
			if (cb_getNumHeaders == null)
				cb_getNumHeaders = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumHeaders);
			return cb_getNumHeaders;
		}

		/// <summary>
		/// Java calls this with its own this-handle. DoNotTransfer leaves that handle owned by the
		/// caller while the matching managed object is found.
		/// </summary>
		static int n_GetNumHeaders (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NumHeaders;
		}
#pragma warning restore 0169

		/// <summary>
		/// The ID is cached per instance, not statically, because it belongs to this instance's
		/// class_ref and different wrapped objects can have different concrete classes. Zero means
		/// it has not been resolved yet.
		/// </summary>
		IntPtr id_getNumHeaders;
		public unsafe int NumHeaders {
			get {
				if (id_getNumHeaders == IntPtr.Zero)
					id_getNumHeaders = JNIEnv.GetMethodID (class_ref, "getNumHeaders", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getNumHeaders);
			}
		}

		static Delegate cb_getCountForHeader_I;
#pragma warning disable 0169
		static Delegate GetGetCountForHeader_IHandler ()
		{
			if (cb_getCountForHeader_I == null)
				cb_getCountForHeader_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetCountForHeader_I);
			return cb_getCountForHeader_I;
		}

		static int n_GetCountForHeader_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetCountForHeader (p0);
		}
#pragma warning restore 0169

		IntPtr id_getCountForHeader_I;
		public unsafe int GetCountForHeader (int p0)
		{
			if (id_getCountForHeader_I == IntPtr.Zero)
				id_getCountForHeader_I = JNIEnv.GetMethodID (class_ref, "getCountForHeader", "(I)I");
			// The argument array lives on the stack. It only needs to last for the duration of
			// this JNI call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_getCountForHeader_I, __args);
		}

		static Delegate cb_getHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_;
#pragma warning disable 0169
		static Delegate GetGetHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_Handler ()
		{
			if (cb_getHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_ == null)
				cb_getHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr, IntPtr>) n_GetHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_);
			return cb_getHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_;
		}

		/// <summary>
		/// Both views arrive as borrowed references. The managed result is returned to Java as a
		/// new local reference, because Java takes ownership of a native method's return value.
		/// </summary>
		static IntPtr n_GetHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p1 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.ViewGroup p2 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p2, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetHeaderView (p0, p1, p2));
		}
#pragma warning restore 0169

		IntPtr id_getHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_;
		public unsafe global::Android.Views.View GetHeaderView (int p0, global::Android.Views.View p1, global::Android.Views.ViewGroup p2)
		{
			if (id_getHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_ == IntPtr.Zero)
				id_getHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID (class_ref, "getHeaderView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// TransferLocalRef passes the local reference returned by Java to the new managed
			// wrapper, which then becomes responsible for releasing it.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// From here to the end there are no n_ callbacks. These members only forward calls from C#
		/// to the Java object.
		/// </summary>
		IntPtr id_getCount;
		public unsafe int Count {
			get {
				if (id_getCount == IntPtr.Zero)
					id_getCount = JNIEnv.GetMethodID (class_ref, "getCount", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getCount);
			}
		}

		IntPtr id_getItem_I;
		public unsafe global::Java.Lang.Object GetItem (int p0)
		{
			if (id_getItem_I == IntPtr.Zero)
				id_getItem_I = JNIEnv.GetMethodID (class_ref, "getItem", "(I)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// As in GetHeaderView, the managed wrapper takes over the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getItem_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_getItemId_I;
		public unsafe long GetItemId (int p0)
		{
			if (id_getItemId_I == IntPtr.Zero)
				id_getItemId_I = JNIEnv.GetMethodID (class_ref, "getItemId", "(I)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// J in the signature is a Java long, which maps straight to a C# long.
			return JNIEnv.CallLongMethod (Handle, id_getItemId_I, __args);
		}

		IntPtr id_getItemViewType_I;
		public unsafe int GetItemViewType (int p0)
		{
			if (id_getItemViewType_I == IntPtr.Zero)
				id_getItemViewType_I = JNIEnv.GetMethodID (class_ref, "getItemViewType", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallIntMethod (Handle, id_getItemViewType_I, __args);
		}

		IntPtr id_getView_ILandroid_view_View_Landroid_view_ViewGroup_;
		public unsafe global::Android.Views.View GetView (int p0, global::Android.Views.View p1, global::Android.Views.ViewGroup p2)
		{
			if (id_getView_ILandroid_view_View_Landroid_view_ViewGroup_ == IntPtr.Zero)
				id_getView_ILandroid_view_View_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID (class_ref, "getView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getView_ILandroid_view_View_Landroid_view_ViewGroup_, __args), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_getViewTypeCount;
		public unsafe int ViewTypeCount {
			get {
				if (id_getViewTypeCount == IntPtr.Zero)
					id_getViewTypeCount = JNIEnv.GetMethodID (class_ref, "getViewTypeCount", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getViewTypeCount);
			}
		}

	}
}
