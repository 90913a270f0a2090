/*
 * Shows a single page in an in-app WebView, taking the address from the "url" intent extra and
 * enabling JavaScript. While a page loads, the nested client hides the WebView and shows a
 * progress bar. Back steps through the page history before closing the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Support.V7.App;

namespace Zalreria
{
	[Activity (Label = "XReader", Icon="@drawable/icon", Theme="@style/MaterialTheme")]			
	public class WebViewActivity: AppCompatActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.WebBrowserLayout);

			webView = FindViewById<WebView> (Resource.Id.web_view);
			progressBar = FindViewById<ProgressBar> (Resource.Id.prog_loading);

			webView.Settings.JavaScriptEnabled = true;
			webView.SetLayerType (LayerType.Hardware, null);

			// The progress bar is handed over before any load starts, because the client's
			// callbacks use it.
			webView.SetWebViewClient (new MyWebViewClient{ Progress = progressBar });

			var url = Intent.GetStringExtra("url");
			webView.LoadUrl (url);
		}
			
		public override void OnBackPressed ()
		{
			if (webView.CanGoBack ()) {
				webView.GoBack ();
			} else {
				base.OnBackPressed ();
			}
		}

		WebView webView;
		ProgressBar progressBar;

		class MyWebViewClient : WebViewClient
		{
			public ProgressBar Progress {
				get;
				set;
			}

			public override void OnPageStarted (WebView view, string url, Android.Graphics.Bitmap favicon)
			{
				Progress.Visibility = ViewStates.Visible;
				// The WebView stays hidden while a page loads and is shown again in
				// OnPageFinished, so a half-drawn page is never visible.
				view.Visibility = ViewStates.Invisible;
				base.OnPageStarted (view, url, favicon);
			}

			public override void OnPageFinished (WebView view, string url)
			{
				Progress.Visibility = ViewStates.Gone;
				view.Visibility = ViewStates.Visible;
			}
		}
	}
}
