// Stand-in for android.webkit.WebViewClient and WebChromeClient: the app's hooks into page loading; the base versions do nothing.
namespace Android.Webkit {

	public partial class WebViewClient : Java.Lang.Object {
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;
		public virtual void OnPageStarted (WebView view, string url, Android.Graphics.Bitmap favicon) { }
		public virtual void OnPageFinished (WebView view, string url) { }
	}

	public partial class WebChromeClient : Java.Lang.Object {
		public virtual void OnProgressChanged (WebView view, int newProgress) { }
	}
}
