// Java-side helper: a call from Java-side code to a Java method of any object (a managed listener, adapter or view), made through the JNI stand-in as Java code makes it.
using System;
using Android.Runtime;

namespace JavaSide {

	static class Jni {
		// args: int, bool, float, a handle (IntPtr) or a Java.Lang.Object; returns the int, the object's handle, or null for void.
		internal static unsafe object Call (IntPtr obj, string name, string signature, params object [] args)
		{
			var method = JNIEnv.GetMethodID (JNIEnv.GetObjectClass (obj), name, signature);
			JValue* values = stackalloc JValue [args.Length + 1];
			for (int i = 0; i < args.Length; i++)
				values [i] = args [i] switch {
					int n => new JValue (n),
					bool b => new JValue (b),
					float f => new JValue (f),
					IntPtr handle => new JValue (handle),
					_ => new JValue ((IJavaObject) args [i]),
				};
			switch (signature [signature.IndexOf (')') + 1]) {
			case 'V':
				JNIEnv.CallVoidMethod (obj, method, values);
				return null;
			case 'I':
				return JNIEnv.CallIntMethod (obj, method, values);
			default:
				return JNIEnv.CallObjectMethod (obj, method, values);
			}
		}
	}
}
