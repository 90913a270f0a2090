/*
 * Exposes a Java enum with three constants (Down, Stop, Up) to managed code. Each constant getter
 * reads the matching static field through a cached field ID and wraps the result. ValueOf and
 * Values call the Java enum's static methods.
 */
using System;
using Android.Runtime;

namespace Com.Github.Solberen.Android.Observablescrollview
{
	[Register("com/github/solberen/android/observablescrollview/ScrollState", DoNotGenerateAcw = true)]
	public sealed class ScrollState : Java.Lang.Enum
	{
		/// <summary>
		/// Field and method IDs are looked up once, on first use, and are shared by all callers.
		/// </summary>
		static IntPtr DOWN_jfieldId;
		static IntPtr STOP_jfieldId;
		static IntPtr UP_jfieldId;
		internal static IntPtr java_class_handle;
		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;

		/// <summary>
		/// The static field is read on every access and the local reference is handed to the
		/// wrapper. Up and Stop work the same way.
		/// </summary>
		[Register("DOWN")]
		public static ScrollState Down
		{
			get
			{
				if (DOWN_jfieldId == IntPtr.Zero)
					DOWN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "DOWN", "Lcom/github/solberen/android/observablescrollview/ScrollState;");
				IntPtr value = JNIEnv.GetStaticObjectField(class_ref, DOWN_jfieldId);
				return Java.Lang.Object.GetObject<ScrollState>(value, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("STOP")]
		public static ScrollState Stop
		{
			get
			{
				if (STOP_jfieldId == IntPtr.Zero)
					STOP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "STOP", "Lcom/github/solberen/android/observablescrollview/ScrollState;");
				IntPtr value = JNIEnv.GetStaticObjectField(class_ref, STOP_jfieldId);
				return Java.Lang.Object.GetObject<ScrollState>(value, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("UP")]
		public static ScrollState Up
		{
			get
			{
				if (UP_jfieldId == IntPtr.Zero)
					UP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "UP", "Lcom/github/solberen/android/observablescrollview/ScrollState;");
				IntPtr value = JNIEnv.GetStaticObjectField(class_ref, UP_jfieldId);
				return Java.Lang.Object.GetObject<ScrollState>(value, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Resolves the Java enum class once through java_class_handle and returns the cached
		/// reference after that.
		/// </summary>
		internal static IntPtr class_ref
		{
			get
			{
				return JNIEnv.FindClass("com/github/solberen/android/observablescrollview/ScrollState", ref java_class_handle);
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
				return typeof(ScrollState);
			}
		}

		/// <summary>
		/// Internal, so instances come only from Java references wrapped by the runtime and never
		/// from managed construction.
		/// </summary>
		internal ScrollState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// The Java string is deleted in finally, so it is released even when valueOf throws
		/// because no constant matches the name.
		/// </summary>
		[Register("valueOf", "(Ljava/lang/String;)Lcom/github/solberen/android/observablescrollview/ScrollState;", "")]
		public static unsafe ScrollState ValueOf(string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/github/solberen/android/observablescrollview/ScrollState;");

			IntPtr name = JNIEnv.NewString(p0);
			try
			{
				JValue* args = stackalloc JValue[1];
				args[0] = new JValue(name);
				return Java.Lang.Object.GetObject<ScrollState>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(name);
			}
		}

		[Register("values", "()[Lcom/github/solberen/android/observablescrollview/ScrollState;", "")]
		public static ScrollState[] Values()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/github/solberen/android/observablescrollview/ScrollState;");
			// The Java array reference is owned and released by GetArray, which converts each
			// element to a ScrollState wrapper.
			return (ScrollState[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(ScrollState));
		}
	}
}
