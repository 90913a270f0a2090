// Stand-in for android.webkit.WebSettings: a web view's settings, kept as set.
namespace Android.Webkit {

	public partial class WebSettings : Java.Lang.Object {
		internal WebSettings () { }

		public bool JavaScriptEnabled { get; set; }
	}
}
