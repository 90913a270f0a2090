// Stand-in for java.lang.Runnable.
namespace Java.Lang {

	public partial interface IRunnable : Android.Runtime.IJavaObject {
		void Run ();
	}
}
