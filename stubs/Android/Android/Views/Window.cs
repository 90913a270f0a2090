// Stand-in for android.view.Window: an activity's window; its decor view is the root of what the activity shows.
namespace Android.Views {

	public partial class Window : Java.Lang.Object {
		internal Window () { }

		public View DecorView { get; internal set; }
	}
}
