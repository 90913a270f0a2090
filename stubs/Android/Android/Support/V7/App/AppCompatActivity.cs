// Stand-in for the support library's AppCompatActivity and its ActionBar (android.support.v7.app): the toolbar set as action bar.
namespace Android.Support.V7.App {

	[Android.Runtime.Register ("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public partial class AppCompatActivity : Android.Support.V4.App.FragmentActivity {
		internal Android.Support.V7.Widget.Toolbar Toolbar;
		ActionBar actionBar;

		public void SetSupportActionBar (Android.Support.V7.Widget.Toolbar toolbar) => Toolbar = toolbar;

		/// <summary>
		/// With no toolbar set this gives null; the support library also returns a theme's own
		/// action bar.
		/// </summary>
		public ActionBar SupportActionBar => Toolbar == null ? null : actionBar ??= new ActionBar.Device ();
	}

	public abstract partial class ActionBar : Java.Lang.Object {
		internal bool ShowTitle = true, ShowHome;

		public void SetDisplayShowTitleEnabled (bool showTitle) => ShowTitle = showTitle;
		public void SetDisplayShowHomeEnabled (bool showHome) => ShowHome = showHome;

		internal sealed class Device : ActionBar {
		}
	}
}
