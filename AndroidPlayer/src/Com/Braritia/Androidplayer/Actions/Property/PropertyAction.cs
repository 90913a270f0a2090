/*
 * NewPropertyAction, a static JNI call on the action class, returns a Builder for a View. Alpha,
 * TranslationY and Duration each call the Java setter of the same name and return the Builder that
 * Java hands back. Build ends the chain with a PropertyAction. Each call caches its JNI method ID
 * in a static field on first use and wraps the returned local reference with TransferLocalRef. For
 * example, NewPropertyAction(view).Alpha(0.5f).Duration(300).Build() makes four JNI calls: three
 * return Builder references and the last returns a PropertyAction.
 */
using System;
using Android.Runtime;

namespace Com.Braritia.Androidplayer.Actions.Property {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.braritia.androidplayer.actions.property']/class[@name='PropertyAction']"
	[global::Android.Runtime.Register ("com/braritia/androidplayer/actions/property/PropertyAction", DoNotGenerateAcw = true)]
	public class PropertyAction : global::Com.Braritia.Androidplayer.Actions.BaseAction {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.braritia.androidplayer.actions.property']/class[@name='PropertyAction.Builder']"
		[global::Android.Runtime.Register ("com/braritia/androidplayer/actions/property/PropertyAction$Builder", DoNotGenerateAcw = true)]
		public sealed class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Cached JNI class reference for the nested Java class, whose lookup string names it
			/// with a $. The new modifier keeps this field apart from the one in the base class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/braritia/androidplayer/actions/property/PropertyAction$Builder", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
			/// which managed type this wrapper binds.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// This constructor is internal, so code outside the assembly gets a Builder from
			/// NewPropertyAction or from a chained setter, not by calling new.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Method ID for alpha(float). It is resolved on the first Alpha call and reused after
			/// that. JNI method IDs stay valid while the class is loaded.
			/// </summary>
			static IntPtr id_alpha_F;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer.actions.property']/class[@name='PropertyAction.Builder']/method[@name='alpha' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("alpha", "(F)Lcom/braritia/androidplayer/actions/property/PropertyAction$Builder;", "")]
			public unsafe global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder Alpha (float p0)
			{
				if (id_alpha_F == IntPtr.Zero)
					id_alpha_F = JNIEnv.GetMethodID (class_ref, "alpha", "(F)Lcom/braritia/androidplayer/actions/property/PropertyAction$Builder;");
				try {
					// The arguments sit in a stack array for the length of the call. JNI reads
					// them before CallObjectMethod returns, so nothing needs to outlive the frame.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// The call returns a local reference. TransferLocalRef lets the wrapper take
					// it over and release it, so long chains do not fill the thread's local
					// reference table.
					global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_alpha_F, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			/// <summary>
			/// Cached ID for build(). The method takes no arguments, so no argument array is built.
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer.actions.property']/class[@name='PropertyAction.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/braritia/androidplayer/actions/property/PropertyAction;", "")]
			public unsafe global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/braritia/androidplayer/actions/property/PropertyAction;");
				try {
					// The Java result comes back as a PropertyAction wrapper that owns the local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_duration_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer.actions.property']/class[@name='PropertyAction.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("duration", "(I)Lcom/braritia/androidplayer/actions/property/PropertyAction$Builder;", "")]
			public unsafe global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder Duration (int p0)
			{
				if (id_duration_I == IntPtr.Zero)
					id_duration_I = JNIEnv.GetMethodID (class_ref, "duration", "(I)Lcom/braritia/androidplayer/actions/property/PropertyAction$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_duration_I, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			/// <summary>
			/// Method ID for translationY(float). p0 is passed as a Java float, the same way Alpha
			/// passes its argument.
			/// </summary>
			static IntPtr id_translationY_F;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer.actions.property']/class[@name='PropertyAction.Builder']/method[@name='translationY' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("translationY", "(F)Lcom/braritia/androidplayer/actions/property/PropertyAction$Builder;", "")]
			public unsafe global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder TranslationY (float p0)
			{
				if (id_translationY_F == IntPtr.Zero)
					id_translationY_F = JNIEnv.GetMethodID (class_ref, "translationY", "(F)Lcom/braritia/androidplayer/actions/property/PropertyAction$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_translationY_F, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}
		}

		/// <summary>
		/// Class cache for the outer Java class. The Builder keeps its own cache in a separate
		/// field.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braritia/androidplayer/actions/property/PropertyAction", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PropertyAction); }
		}

		/// <summary>
		/// There is no public constructor. A PropertyAction is wrapped around an existing handle,
		/// and Build is what supplies one.
		/// </summary>
		protected PropertyAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Static method ID, looked up with GetStaticMethodID because newPropertyAction belongs to
		/// the class, not to an instance.
		/// </summary>
		static IntPtr id_newPropertyAction_Landroid_view_View_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer.actions.property']/class[@name='PropertyAction']/method[@name='newPropertyAction' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("newPropertyAction", "(Landroid/view/View;)Lcom/braritia/androidplayer/actions/property/PropertyAction$Builder;", "")]
		public static unsafe global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder NewPropertyAction (global::Android.Views.View p0)
		{
			if (id_newPropertyAction_Landroid_view_View_ == IntPtr.Zero)
				id_newPropertyAction_Landroid_view_View_ = JNIEnv.GetStaticMethodID (class_ref, "newPropertyAction", "(Landroid/view/View;)Lcom/braritia/androidplayer/actions/property/PropertyAction$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The call goes to class_ref rather than to an instance handle, so starting a
				// chain needs only the View p0 and no existing PropertyAction.
				global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder __ret = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Actions.Property.PropertyAction.Builder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newPropertyAction_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}
	}
}
