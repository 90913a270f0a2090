/*
 * Renders one feed item as a styled HTML page in a WebView. The item's URL comes from the Intent
 * on a fresh start, or from the bundle on recreation. It selects the item from the repository's
 * news list by UniqueId. The item's lead image is pulled out of the content and shown full width
 * above a title, a source header and the body. FormatHtmlImages then normalises image and div
 * sizing and strips listed ad markup before loading. The Back key walks WebView history first, and
 * a menu item opens the URL in an external viewer. ChromeClient drives the inherited ProgressBar
 * from page-load progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using HtmlAgilityPack;
using Android.Views;
using Android.Graphics;
using Android.Preferences;
using Android.Text;
using Android.Net;
using UK.CO.Chrisjenx.Calligraphy;
using Zalreria.Data;
using Android.Runtime;
using Zalreria.Code;

namespace Zalreria
{
	[Activity (Label = "XReader", Icon = "@drawable/icon", Theme = "@style/MaterialTheme")]
	public class NewsItemActivity : ProgressActivity
	{	
		// Title of section that this news item came from.
		private string topic;
		private string url;
		private WebView webView1;

		public FeedItem NewsItem{ get; set; }
			
		protected override async void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.Activity_NewsItem);
			webView1 = FindViewById<WebView> (Resource.Id.webView1);

			// Set up toolbar
			var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar> (Resource.Id.toolbar);
			toolbar.SetContentInsetsAbsolute (0, 0);
			this.SetSupportActionBar (toolbar);

			// The keys differ: the Intent uses "Url", while the bundle uses "newsUrl", as written
			// in OnSaveInstanceState.
			if (bundle == null) {
				url = this.Intent.GetStringExtra ("Url");
			} else {
				url = bundle.GetString ("newsUrl");
			}

			var nl = await Repository.GetNews ();
			// The URL doubles as the item's UniqueId. First requires a match and throws if none
			// exists.
			NewsItem = nl.First (x => x.UniqueId == url);

			// Setup webView
			webView1.Settings.JavaScriptEnabled = false;
			// A plain WebViewClient keeps link navigation inside the WebView, which builds the
			// history that OnKeyDown walks back through.
			webView1.SetWebViewClient (new WebViewClient ());
			ChromeClient chromeClient = new ChromeClient () {
				ProgressBar = ProgressBar,
			};
			webView1.SetWebChromeClient (chromeClient);

			// Font size, defined by preferences
			var fontSize = PreferenceManager.GetDefaultSharedPreferences (this).GetString ("FONT_SIZE", "medium");

			var imgHtml = string.Empty;

			// Add image (Only if one is given. Most newspapers provide it, others don't.)
			if (!string.IsNullOrEmpty (NewsItem.ImageUrl)) {
				// Remove matching image from content
				HtmlDocument doc = new HtmlDocument ();
				doc.LoadHtml (NewsItem.Content);

				// Query the node(s) in the contents that contain the image matching the ImageUrl given.
				var node = doc.DocumentNode.Descendants ("img").FirstOrDefault (x => x.Attributes.Contains ("src") && x.Attributes ["src"].Value == NewsItem.ImageUrl);

				// If there isn't one, find the first image.
				if (node == null) {
					node = doc.DocumentNode.Descendants ("img").FirstOrDefault ();
				}

				if (node != null) {
					node.Remove ();
				}

				// The URL is HTML-encoded for use inside the attribute. FormatHtmlImages later
				// replaces this style, like every img style, with max-width:100%.
				imgHtml = String.Format ("<img src=\"{0}\" style=\"width:100%;\" />", System.Net.WebUtility.HtmlEncode (NewsItem.ImageUrl));
				// Overwrite content with content that has the images removed.
				NewsItem.Content = doc.DocumentNode.OuterHtml;
			}


			// Header of Date and Source
			var header = "<table style=\"width: 100%;\"><tr><td style=\" width:30px; height:30px;\">";
			header += string.Format ("<img src=\"{0}\" style=\" width: 30px; height: 30px; vertical-align: middle;\" /></td>",
				                    System.Net.WebUtility.HtmlEncode (NewsItem.SubImage));
			header += "<td align=\"left\" style=\"white-space: nowrap;\"><span style=\"font-weight:bold; font-size: small;\" >" +
				System.Net.WebUtility.HtmlEncode (NewsItem.SourceName) + "</span>" +
				"<br /><span style=\"color:#CC0033; font-size: small;\">" + TimePassedConverter.Convert (NewsItem.PublishDate) + "</span></td></tr></table>";


			// CSS
			var html = "<head>" +
				"<meta name=\"viewport\" content=\"width=device-width, user-scalable=no\" />" +
				"<title></title>" +
				"<style type=\"text/css\">" +
				"@font-face { font-family: 'SegoeWP'; src: url('fonts/segoeWP/Regular.ttf'); font-weight: normal; }" +
				" #mainDiv { width:" + Resources.GetInteger (Resource.Integer.news_item_width) + "%; margin:auto; " +
				"padding-top:5px; } " +
				"a:link {" +
				"color:#CC0033; text-decoration:none;} body {margin:0; font-family: SegoeWP; color:#373737; font-size:" + fontSize + ";} " +
				"iframe { max-width:100%; }/*#xrForm, */#xrButton { height:50px; } #xrDiv { text-align:center; } " + 
				"#xrButton:focus {outline:none;} " +
				"#xrButton { border-radius: 1px;" +
				"border: 0px solid white; background-color: #BBBBBB; color: #4D4D4D; padding:10px 35px 10px 35px; font-size: large; }" +
				"</style></head>";
			
			// HTML content
			html += String.Format ("<body>{0}" +
				"<div id=\"mainDiv\"><h2>{1}</h2>{2}{3}</div></body>", imgHtml, System.Net.WebUtility.HtmlEncode (NewsItem.Title), header, NewsItem.Content);

			// Format <img> tags so that they fit on page width
			html = FormatHtmlImages (html);

			// Render content
			webView1.LoadDataWithBaseURL ("file:///android_asset/", html, "text/html", "UTF-8", null);
		}


		public async void ViewInBrowser ()
		{
			if (url != null) {
				var feedItem = await Repository.GetNewsItem (url);
				// Hands the item URL to whatever app handles ACTION_VIEW.
				var inBrowser = Android.Net.Uri.Parse (url);
				var intent = new Intent (Intent.ActionView, inBrowser);
				StartActivity (intent);
			}
		}


		public override bool OnKeyDown (Android.Views.Keycode keyCode, Android.Views.KeyEvent e)
		{
			if (webView1 == null) {
				return base.OnKeyDown (keyCode, e);
			}

			// Check if the key event was the Back button and if there's history
			if (keyCode == Keycode.Back && webView1.CanGoBack ()) {
				webView1.GoBack ();
				// Consumes the Back press so the activity stays open while in-page history
				// remains.
				return true;
			}
			// If it wasn't the Back key or there's no web page history, bubble up to the default
			// system behavior (probably exit the activity)
			return base.OnKeyDown (keyCode, e);
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			// Inflate the menu; this adds items to the action bar if it is present.
			MenuInflater.Inflate (Resource.Menu.newsitem_menu, menu);
			return true;
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			if (item.ItemId == Resource.Id.action_originalsource) {
				ViewInBrowser ();
			}
			// Returns true for every item, so all menu selections are treated as handled here.
			return true;
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			outState.PutString ("newsUrl", url);
			base.OnSaveInstanceState (outState);
		}

		protected override void AttachBaseContext (Context @base)
		{
			base.AttachBaseContext (CalligraphyContextWrapper.Wrap (@base));
		}


		/// <summary>
		/// Change all images width to fit the screen, no matter the device.
		/// </summary>
		/// <returns>The modified HTML.</returns>
		/// <param name="html">Input HTML, that may contain <img/> tags</param>
		private string FormatHtmlImages (string html)
		{
			HtmlDocument doc = new HtmlDocument ();
			doc.LoadHtml (html);

			// Covers both img and div nodes. Height is dropped only along with width, and every
			// existing style is replaced, e.g. <img width="600" height="400" style="float:left">
			// becomes <img style="max-width:100%">.
			foreach (var node in doc.DocumentNode.Descendants("img").Union(doc.DocumentNode.Descendants("div"))) {
				if (node.Attributes.Contains ("width")) {
					node.Attributes.Remove ("width");
					if (node.Attributes.Contains ("height")) {
						node.Attributes.Remove ("height");
					}
				}
				if (node.Attributes.Contains ("style")) {
					node.Attributes.Remove ("style");
				}

				node.Attributes.Add ("style", "max-width:100%;");
			}

			// Remove Feedsportal advertisements
			var feedsAds = doc.DocumentNode.Descendants ("a").Where (x => 
				x.Attributes.Contains ("href") &&
				x.Attributes ["href"].Value.Contains ("feedsportal.com"));

			var numAds = feedsAds.Count ();

			if (numAds > 0) {
				for (int i = 0; i < numAds; i++) {
					feedsAds.Last ().Remove ();
				}
			}

			// Remove rest of Feedsportal
			var feedflare = doc.DocumentNode.Descendants ("div").FirstOrDefault (x => 
				x.Attributes.Contains ("class") &&
				x.Attributes ["class"].Value == "feedflare");

			if (feedflare != null) {
				feedflare.Remove ();
			}
		
			return doc.DocumentNode.OuterHtml;
		}
	}

	public class ChromeClient : WebChromeClient
	{
		public ProgressBar ProgressBar{ get; set; }

		/// <summary>
		/// ProgressBar must be assigned before loading starts. At 100 the bar is hidden; any other
		/// value shows it and sets its progress.
		/// </summary>
		public override void OnProgressChanged (WebView view, int progress)
		{
			if (progress == 100) {
				ProgressBar.Visibility = ViewStates.Gone;

			} else {
				ProgressBar.Visibility = ViewStates.Visible;
			}

			ProgressBar.Progress = progress;
		}
	}
}
