// Stand-in for android.view.MotionEvent and KeyEvent: input events, passed on and never read by the app.
namespace Android.Views {

	public partial class MotionEvent : Java.Lang.Object {
		internal MotionEvent () { }
	}

	public partial class KeyEvent : Java.Lang.Object {
		internal KeyEvent () { }
	}
}
