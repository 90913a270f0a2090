// Stand-in for the binding's invoker of android.os.Parcelable: the managed wrapper of a Java-side Parcelable (a view's saved state).
using System;
using Android.Runtime;

namespace Android.OS {

	[Register ("android/os/Parcelable", DoNotGenerateAcw = true)]
	internal partial class IParcelableInvoker : Java.Lang.Object, IParcelable {
		public IParcelableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
