// Stand-in for android.view.MotionEvent, the part the Java side of the observable views reads: what the finger did and where.
namespace Android.Views {

	public partial class MotionEvent {
		internal int TouchAction;
		internal float TouchY;
	}
}
