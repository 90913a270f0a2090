/*
 * Wraps an existing Java action class so managed code can hold its instances. class_ref looks up
 * the JNI class once and caches it in java_class_handle. The only constructor takes an existing
 * Java reference, so no new Java object is ever created here.
 */
using System;
using Android.Runtime;

namespace Com.Braritia.Androidplayer.Actions {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.braritia.androidplayer.actions']/class[@name='BaseAction']"
	[global::Android.Runtime.Register ("com/braritia/androidplayer/actions/BaseAction", DoNotGenerateAcw = true)]
	public class BaseAction : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braritia/androidplayer/actions/BaseAction", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseAction); }
		}

		protected BaseAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
