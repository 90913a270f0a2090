// Stand-in for java.lang.Enum as bound by Xamarin: the base of bound Java enums, whose constants live on the Java side.
namespace Java.Lang {

	public abstract partial class Enum : Object {
		protected Enum (System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
