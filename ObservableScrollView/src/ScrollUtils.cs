/*
 * Lets C# call the static Java method getFloat on the ScrollUtils class with three floats. The
 * Java class reference and the method ID are looked up on first use and then cached in static
 * fields, so every later call goes straight through JNI.
 */
using System;
using Android.Runtime;

namespace Com.Github.Solberen.Android.Observablescrollview
{
	[Register("com/github/solberen/android/observablescrollview/ScrollUtils", DoNotGenerateAcw = true)]
	public sealed class ScrollUtils : Java.Lang.Object
	{
		/// <summary>
		/// Set by JNIEnv.FindClass the first time class_ref is read, and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_getFloat_FFF;

		internal static IntPtr class_ref
		{
			get
			{
				return JNIEnv.FindClass("com/github/solberen/android/observablescrollview/ScrollUtils", ref java_class_handle);
			}
		}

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
				return typeof(ScrollUtils);
			}
		}

		internal ScrollUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register("getFloat", "(FFF)F", "")]
		public static unsafe float GetFloat(float p0, float p1, float p2)
		{
			// The method ID is resolved once and shared by all later calls.
			if (id_getFloat_FFF == IntPtr.Zero)
				id_getFloat_FFF = JNIEnv.GetStaticMethodID(class_ref, "getFloat", "(FFF)F");

			// The arguments go in the order p0, p1, p2 to match the (FFF)F signature.
			JValue* args = stackalloc JValue[3];
			args[0] = new JValue(p0);
			args[1] = new JValue(p1);
			args[2] = new JValue(p2);
			return JNIEnv.CallStaticFloatMethod(class_ref, id_getFloat_FFF, args);
		}
	}
}
