// Stand-in for android.webkit.WebView: keeps the loaded page and its history, calls the clients on the main thread, shows the page's text, links and images.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using HtmlAgilityPack;

namespace Android.Webkit {

	[Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
	public partial class WebView : ViewGroup {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly List<Page> history = new List<Page> ();
		WebViewClient client;
		WebChromeClient chrome;
		HitTestResult hit;

		public WebView (Context context) : base (context) { }
		public WebView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected WebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public WebSettings Settings { get; } = new WebSettings ();

		public void SetWebViewClient (WebViewClient client) => this.client = client;
		public void SetWebChromeClient (WebChromeClient client) => chrome = client;

		/// <summary>
		/// Only http and https URLs are fetched; any other URL leaves the page without content
		/// here.
		/// </summary>
		public void LoadUrl (string url) => Open (new Page { Url = url });

		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			Open (new Page { Url = historyUrl ?? baseUrl, Html = data });
		}

		public bool CanGoBack () => history.Count > 1;

		public void GoBack ()
		{
			// Nothing checks that there is a page to go back to, while Android's GoBack does
			// nothing when CanGoBack is false.
			history.RemoveAt (history.Count - 1);
			Show (history [^1]);
		}

		/// <summary>
		/// Null until the first long press here; Android returns a result of unknown type.
		/// </summary>
		public HitTestResult GetHitTestResult () => hit;

		internal string Url => history.Count == 0 ? null : history [^1].Url;

		void Open (Page page)
		{
			history.Add (page);
			Show (page);
		}

		void Show (Page page) => AndroidDevice.MainThread.Post (() => Load (page));

		async void Load (Page page)
		{
			client?.OnPageStarted (this, page.Url, null);
			if (page.Html == null && page.Url != null && page.Url.StartsWith ("http", StringComparison.OrdinalIgnoreCase)) {
				try {
					page.Html = await http.GetStringAsync (page.Url);
				} catch (Exception e) {
					// A failed download becomes the page's text and no error callback runs, where
					// Android reports the failure through the client's OnReceivedError.
					page.Html = "Web page not available: " + e.Message;
				}
			}
			chrome?.OnProgressChanged (this, 100);
			client?.OnPageFinished (this, page.Url);
		}

		// Device hook: a tap on a link of the page; the client may take it, else the view goes there (with history).
		internal void TapLink (string url)
		{
			if (client == null || !client.ShouldOverrideUrlLoading (this, url))
				Open (new Page { Url = url });
		}

		// Device hook: a long press on an image or link of the page; GetHitTestResult tells which, then the long click / context menu follows.
		internal bool LongPress (string url)
		{
			var doc = Document ();
			bool image = doc?.DocumentNode.Descendants ("img").Any (i => i.GetAttributeValue ("src", null) == url) ?? false;
			bool inLink = image && doc.DocumentNode.Descendants ("img").Any (i => i.GetAttributeValue ("src", null) == url && i.Ancestors ("a").Any ());
			hit = new HitTestResult (image ? (inLink ? global::Android.Webkit.HitTestResult.SrcImageAnchorType : global::Android.Webkit.HitTestResult.ImageType) : global::Android.Webkit.HitTestResult.SrcAnchorType, url);
			return PerformLongClick ();
		}

		HtmlDocument Document ()
		{
			var html = history.Count == 0 ? null : history [^1].Html;
			if (html == null)
				return null;
			var doc = new HtmlDocument ();
			doc.LoadHtml (html);
			return doc;
		}

		protected internal override string ScreenState ()
		{
			var doc = Document ();
			if (doc == null)
				return Url;
			var text = string.Join (" ", Android.Text.Html.TextOf (doc.DocumentNode, null).Split ((char []) null, StringSplitOptions.RemoveEmptyEntries));
			var links = doc.DocumentNode.Descendants ("a").Select (a => a.GetAttributeValue ("href", null)).Where (h => h != null).ToList ();
			var images = doc.DocumentNode.Descendants ("img").Select (i => i.GetAttributeValue ("src", null)).Where (s => s != null).ToList ();
			var state = text;
			if (links.Count > 0)
				state += " | links: " + string.Join (" ", links);
			if (images.Count > 0)
				state += " | images: " + string.Join (" ", images);
			return state;
		}

		sealed class Page {
			internal string Url, Html;
		}

		public partial class HitTestResult : Java.Lang.Object {
			internal HitTestResult (global::Android.Webkit.HitTestResult type, string extra) { Type = type; Extra = extra; }

			public global::Android.Webkit.HitTestResult Type { get; }
			public string Extra { get; }
		}
	}

	public enum HitTestResult { ImageType = 5, SrcAnchorType = 7, SrcImageAnchorType = 8 }
}
