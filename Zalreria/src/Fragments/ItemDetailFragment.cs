/*
 * Shows one feed item as a styled HTML page in a WebView, beneath a header image that collapses as
 * the page scrolls. OnCreateView caches the views, and OnActivityCreated then rewrites the item's
 * HTML with HtmlAgilityPack, wraps it in a full page and loads it. NewsItem must be set before
 * that point, unless it is restored from the "newsUrl" key that OnSaveInstanceState writes. In
 * portrait, scroll callbacks feed UpdateFlexibleSpace, which moves the image and overlay and fades
 * the overlay in. Link taps go through MyWebViewClient to preview or browser activities, and a
 * long press on an image offers to save it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Zalreria.Code;
using Zalreria.Data;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Xamarin.NineOldAndroids.Views;
using Com.Squareup.Picasso;
using Zalreria.Fragments;
using Com.Nostra13.Universalimageloader.Core;
using Com.Nostra13.Universalimageloader.Core.Assist;
using Com.Nostra13.Universalimageloader.Core.Listener;
using Com.Nostra13.Universalimageloader.Core.Display;
using Android.Content;
using Com.Github.Solberen.Android.Observablescrollview;
using Com.Braritia.Androidplayer;
using Com.Braritia.Androidplayer.Actions.Property;
using Android.Webkit;
using UK.CO.Chrisjenx.Calligraphy;

namespace Zalreria.Fragments
{
	public class ItemDetailFragment : FlexibleSpaceWithImageBaseFragment, IObservableScrollViewCallbacks
	{
		private const float MAX_TEXT_SCALE_DELTA = 0.3f;

		private ObservableWebView webView1;
		private ProgressBar secondPB;
		private View title;
		private View backButton;

		public FeedItem NewsItem { get; set; }

		private int mFlexibleSpaceHeight;
		private View mOverlayView;
		private ImageView articleImage;
		private ObservableScrollView scrollView;
		private string url;
		private int mActionBarSize;
		private string ImageUrlToSave;

		/// <summary>
		/// Shared by every DisplayImage call, so header images fade in over 700 ms.
		/// </summary>
		private FadeInBitmapDisplayer displayer = new FadeInBitmapDisplayer(700, true, false, false);

		private string token = "YOUR_API_TOKEN";

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// The layout is inflated without attaching it to the container, because the fragment
			// manager attaches the returned view.
			View v = inflater.Inflate(Resource.Layout.ItemDetailFragment, container, false);

			// FindViewById returns a plain View, so JavaCast is needed to reach the
			// ObservableWebView wrapper.
			webView1 = v.FindViewById(Resource.Id.webView1).JavaCast<ObservableWebView>();
			secondPB = v.FindViewById<ProgressBar>(Resource.Id.secondPB);
			articleImage = v.FindViewById<ImageView>(Resource.Id.articleImage);                

			articleImage.Click += ArticleImage_Click;

			mOverlayView = v.FindViewById(Resource.Id.overlay);
			// The overlay starts fully transparent so the header image shows through.
			// UpdateFlexibleSpace raises its alpha as the page scrolls.
			ViewHelper.SetAlpha(mOverlayView, 0);

			// preheat
			mFlexibleSpaceHeight = Resources.GetDimensionPixelSize(Resource.Dimension.flexible_space_image_height);
			mActionBarSize = GetToolBarSize();



			// Only portrait has the collapsing header, so scroll callbacks are registered only
			// there. Landscape hides the image in OnActivityCreated.
			if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
			{
				webView1.SetScrollViewCallbacks (this);
			}

			return v;
		}

		void ArticleImage_Click (object sender, EventArgs e)
		{
			// Without a large image URL there is nothing worth previewing, so the tap is ignored.
			if(NewsItem != null && NewsItem.ImageUrl != null)
			{
				Intent i = new Intent(Activity, typeof(ImagePreviewActivity));
				i.PutExtra("url", NewsItem.ImageUrl);

				// The "articleTransition" name must match the shared element name in
				// ImagePreviewActivity for the image to animate between screens.
				var options = ActivityOptionsCompat.MakeSceneTransitionAnimation(Activity, articleImage, "articleTransition");
				ActivityCompat.StartActivity(Activity, i, options.ToBundle());
			}
		}

		public override async void OnActivityCreated(Bundle savedInstanceState)
		{
			// preheat
			GetToolBarSize();


			Console.WriteLine("Started: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			base.OnActivityCreated(savedInstanceState);

			webView1.Visibility = ViewStates.Invisible;

			// After a process restart NewsItem is lost. It is fetched again by the UniqueId that
			// OnSaveInstanceState stored under "newsUrl".
			if (savedInstanceState != null)
				NewsItem = await Repository.GetNewsItem(savedInstanceState.GetString("newsUrl"));
			
			webView1.Settings.JavaScriptEnabled = false;
			webView1.SetLayerType (LayerType.Software, null);
			webView1.SetWebViewClient(new MyWebViewClient() { Progress = secondPB });
			int width = 90;
			if (this.IsAdded)
				width = Resources.GetInteger(Resource.Integer.html_body_width);
			string fontSize = PreferenceManager.GetDefaultSharedPreferences(Activity).GetString ("FONT_SIZE", "medium");
			string spacer = string.Empty;
			int paddingTop = 53; //by default equals to actionbar height
			if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
			{
				int flexibleSpaceHeight = Resources.GetDimensionPixelSize(Resource.Dimension.flexible_space_image_height);
				// The HTML padding is in CSS pixels, so the resource height is turned into dp. For
				// example, 720 px at 480 dpi gives 240 dp, and paddingTop becomes 245.
				flexibleSpaceHeight = ConvertPixelsToDp(flexibleSpaceHeight, Activity);
				paddingTop = flexibleSpaceHeight + 5;

				HtmlDocument doc = new HtmlDocument();
				doc.LoadHtml(NewsItem.Content);
    
				//move the image to header if it exists
				if (!string.IsNullOrEmpty(NewsItem.ImageUrl))
				{
					//remove the image from content to avoid duplicate
					var imageNode = doc.DocumentNode.Descendants("img").FirstOrDefault(x => x.Attributes.Contains("src") && x.Attributes["src"].Value == NewsItem.ImageUrl);
					if (imageNode == null)
						imageNode = doc.DocumentNode.Descendants("img").FirstOrDefault();
					if(imageNode != null)
						imageNode.Remove();

					//set the large image
					DisplayImage(NewsItem.ImageUrl, articleImage, displayer);
				}
				else
				{
					//set the small image
					DisplayImage(NewsItem.SubImage, articleImage, displayer);
				}

				//make images clickable
				foreach (var image in doc.DocumentNode.Descendants("img").Where(x => x.Attributes.Contains("src")).ToList())
				{
					// Wrapping each image in a link to its own src turns a tap into a navigation,
					// which MyWebViewClient sends to ImagePreviewActivity.
					var a = HtmlNode.CreateNode(String.Format("<a href=\"{0}\">{1}</a>", image.Attributes["src"].Value, image.OuterHtml));
					image.ParentNode.ReplaceChild(a, image);
				}
				NewsItem.Content = doc.DocumentNode.OuterHtml;
			}
			else
			{
				// In landscape the overlay acts as a solid bar exactly one toolbar high, taking
				// the place of the hidden image.
				ViewHelper.SetAlpha(mOverlayView, 1);
				articleImage.Visibility = ViewStates.Gone;
				FrameLayout.LayoutParams lp = (FrameLayout.LayoutParams) mOverlayView.LayoutParameters;
				lp.Height = GetToolBarSize ();
				mOverlayView.LayoutParameters = lp;
			}

			string header = "<table style=\"width: 100%;\"><tr><td style=\" width:30px; height:30px;\">";
			// GetSmallFilename turns the source icon URL into its "_small" variant.
			header += String.Format("<img src=\"{0}\" style=\" width: 30px; height: 30px; vertical-align: middle;\" /></td>", GetSmallFilename(NewsItem.SubImage) );
			header += "<td align=\"left\" style=\"white-space: nowrap;\"><span style=\"font-weight:bold; font-size: small;\" >" + System.Net.WebUtility.HtmlEncode(NewsItem.SourceName) + "</span><br /><span style=\"color:#CC0033; font-size: small;\">" + TimePassedConverter.Convert(NewsItem.PublishDate) + "</span></td></tr></table>";

			string originalButton = "<div id=\"xrDiv\"><form id=\"xrForm\"action=\"" + NewsItem.UniqueId + "\"><input id=\"xrButton\" type=\"submit\" value=\"View original article\"/></form></div>";

			string html = "<head><meta name=\"viewport\" content=\"width=device-width, user-scalable=no\" /><title></title><style type=\"text/css\">";
			html += "@font-face { font-family: 'SegoeWP'; src: url('fonts/Regular.ttf'); font-weight: normal; } ";
			html += "#mainDiv { width:" + width +"%; margin:auto; padding-top:" + paddingTop + "px; } ";
			html += "a:link {color:#CC0033; text-decoration:none;} body {margin:0; font-family: SegoeWP; color:#373737; font-size:" + fontSize +";} iframe { max-width:100%; }";
			html += "/*#xrForm, */#xrButton { height:50px; } #xrDiv { text-align:center; } #xrButton:focus {outline:none;} #xrButton { border-radius: 1px;border: 0px solid white; background-color: #BBBBBB; color: #4D4D4D; padding:10px 35px 10px 35px; font-size: large; }";
			html += "</style></head>";
			html += "<body>" + spacer;
			html += String.Format("<div id=\"mainDiv\"><h2>{0}</h2>{1}{2}{3}</div></body>", System.Net.WebUtility.HtmlEncode(NewsItem.Title), header, NewsItem.Content, originalButton);

			// This runs on the whole page, so the header's img and the wrapping divs are rewritten
			// as well.
			html = FormatHtmlImages(html);

			webView1.LoadDataWithBaseURL("file:///android_asset/", html, "text/html", "UTF-8", null);

			// The page is shown only after loading has started, which hides the unstyled state.
			secondPB.Visibility = ViewStates.Invisible;
			webView1.Visibility = ViewStates.Visible;

			// Registering the WebView is what lets OnCreateContextMenu run on long presses.
			RegisterForContextMenu(webView1);

			Console.WriteLine("Displayed: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			// The action is built on webView1 with TranslationY 500, Duration 550 and Alpha 0, and
			// is played through Player. Both objects are disposed right after Play is called.
			PropertyAction propertyAction = PropertyAction.NewPropertyAction(webView1).TranslationY(500).Duration(550).Alpha(0).Build();

			Player player = Player.Init();
			player.Animate(propertyAction).Play();

			propertyAction.Dispose();
			player.Dispose();

			base.OnViewCreated(view, savedInstanceState);
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			// save the current news item in case the app refreshes
			outState.PutString("newsUrl", NewsItem.UniqueId);
			base.OnSaveInstanceState(outState);
		}

		public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
			if (v is WebView)
			{

				WebView.HitTestResult result = ((WebView)v).GetHitTestResult();
				if (result != null)
				{
					var type = result.Type;
					// The menu is offered only for images, whether plain or wrapped in a link,
					// which covers the anchors added in OnActivityCreated. Any other long press
					// adds nothing.
					if (type == HitTestResult.ImageType || type == HitTestResult.SrcImageAnchorType)
					{
						// The URL is kept in a field because OnContextItemSelected receives only
						// the menu item, not the hit test.
						ImageUrlToSave = result.Extra;

						base.OnCreateContextMenu(menu, v, menuInfo);
						menu.Add("Save image");
					}
				}


			}
		}

		public override bool OnContextItemSelected(IMenuItem item)
		{
			// The item is matched by its title, so this text must equal the one added in
			// OnCreateContextMenu.
			if (item.TitleCondensedFormatted.ToString() == "Save image")
			{
				if (ImageUrlToSave != null)
				{
					SaveImageLoadingListener l = new SaveImageLoadingListener();
					l.Context = Activity;
					// The image is fetched through the shared ImageLoader, and
					// SaveImageLoadingListener receives the loaded result together with the
					// Activity as context.
					ImageLoader.Instance.LoadImage(ImageUrlToSave, l);
					return true;
				}

			}
			return base.OnContextItemSelected(item);
		}

		#region Custom Classes
		class OnTouchListener : Java.Lang.Object, View.IOnTouchListener
		{
			public Activity Activity { get; set; }

			/// <summary>
			/// Each touch toggles the action bar. Returning true consumes the event, so the touched
			/// view never sees it.
			/// </summary>
			public bool OnTouch(View v, MotionEvent e)
			{
				if (Activity.ActionBar.IsShowing)
					Activity.ActionBar.Hide();
				else
					Activity.ActionBar.Show();

				return true;
			}
		}

		class MyWebViewClient : WebViewClient
		{
			public ProgressBar Progress{ get; set;}

			public override bool ShouldOverrideUrlLoading (WebView view, string url)
			{
				// Local asset URLs, such as the initial page load, are left to the default
				// handling.
				if (url.StartsWith("file://"))
				{
					return base.ShouldOverrideUrlLoading(view, url);
				}
				else
				{
					Activity a = view.Context as Activity;

					string path = url.ToLower();
					// The check is a substring test on the lowercased URL, so "photo.JPG?size=2"
					// also counts as an image.
					if(path.Contains(".jpg") || path.Contains(".jpeg") || path.Contains(".png") || path.Contains(".gif"))
					{
						Intent i = new Intent(view.Context, typeof(ImagePreviewActivity));
						i.PutExtra("url", url);
						a.StartActivity(i);
					}
					else
					{
						Intent i = new Intent(view.Context, typeof(WebViewActivity));
						i.PutExtra("url", url);
						a.StartActivity(i);
					}
					// Returning true stops the WebView from navigating away from the article
					// itself.
					return true;
				}
			}

			public override void OnPageStarted (WebView view, string url, Bitmap favicon)
			{
				base.OnPageStarted(view, url, favicon);
			}

			public override void OnPageFinished (WebView view, string url)
			{
			}
		}

		class ScrollRunnable : Java.Lang.Object, Java.Lang.IRunnable
		{
			public ItemDetailFragment Frag { get; set; }

			public void Run()
			{
				// Scrolls to where the header has fully collapsed, which is the flexible height
				// minus the action bar height.
				Frag.scrollView.ScrollTo(0, Frag.mFlexibleSpaceHeight - Frag.mActionBarSize);
			}
		}

		public int ConvertPixelsToDp(float px, Context context)
		{
			DisplayMetrics dm = Activity.Resources.DisplayMetrics;
			// dp = px / (dpi / 160). For example, 720 px at 320 dpi gives 720 / 2 = 360. The
			// context argument is not used, because the fragment's Activity supplies the metrics.
			return Convert.ToInt32(px / ((int) dm.DensityDpi / 160f));
		}
			
		#endregion


		static void DisplayImage(string imageUrl, ImageView imageView, FadeInBitmapDisplayer displayer)
		{
			// RGB565 uses 2 bytes per pixel instead of 4, and a stub drawable is shown until
			// loading completes. Results are cached both on disk and in memory.
			DisplayImageOptions options = new DisplayImageOptions.Builder().ShowStubImage (Resource.Drawable.xico_png).CacheOnDisc(true).CacheInMemory(true).BitmapConfig(Bitmap.Config.Rgb565)
				.ImageScaleType(ImageScaleType.Exactly).Displayer(displayer).Build();
			

			ImageLoadingListener listener = new ImageLoadingListener();

			Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance.DisplayImage(imageUrl, imageView, options, listener);
		}

		string GetSmallFilename(string imageUrl)
		{
			// Inserts "_small" before a known image extension, so "a/b.jpg" becomes
			// "a/b_small.jpg". Other URLs are returned unchanged, and the URL must not be null.
			int index = 0;
			if (imageUrl.EndsWith(".png"))
				index = imageUrl.LastIndexOf(".png");
			else if (imageUrl.EndsWith(".jpg"))
				index = imageUrl.LastIndexOf(".jpg");
			else if (imageUrl.EndsWith(".jpeg"))
				index = imageUrl.LastIndexOf(".jpeg");
			else if (imageUrl.EndsWith(".gif"))
				index = imageUrl.LastIndexOf(".gif");
			else
				return imageUrl;

			return imageUrl.Insert(index, "_small");
		}

		private int GetToolBarSize()
		{
			TypedValue typedValue = new TypedValue();
			// Resolves the theme's actionBarSize to pixels. It returns 0 if the theme lacks the
			// attribute, and it needs the fragment to be attached to an Activity.
			if (Activity.Theme.ResolveAttribute (Android.Resource.Attribute.ActionBarSize, typedValue, true))
				return TypedValue.ComplexToDimensionPixelSize (typedValue.Data,Resources.DisplayMetrics);

			return 0;
		}


		string FormatHtmlImages(string html)
		{
			HtmlDocument doc = new HtmlDocument();
			doc.LoadHtml(html);
			// Every img and div loses any width and style attribute. Height is removed only when a
			// width was also present, and a single max-width:100% style is then added so content
			// fits the screen.
			foreach (var node in doc.DocumentNode.Descendants("img").Union(doc.DocumentNode.Descendants("div")))
			{
				if (node.Attributes.Contains("width"))
				{
					node.Attributes.Remove("width");
					if (node.Attributes.Contains("height"))
						node.Attributes.Remove("height");
				}

				if (node.Attributes.Contains("style"))
					node.Attributes.Remove("style");

				node.Attributes.Add ("style", "max-width:100%;");
			}
			 

			// The query is lazy, so each Last() call runs it again against the current document.
			// Removing the last match count times therefore removes every match.
			var feedsportalLinks = doc.DocumentNode.Descendants("a").Where(x => x.Attributes.Contains("href") && x.Attributes["href"].Value.Contains("feedsportal.com"));
			int count = feedsportalLinks.Count();
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					feedsportalLinks.Last().Remove();
				}
			}

			// Only the first div with exactly the class "feedflare" is removed.
			var feedflare = doc.DocumentNode.Descendants("div").FirstOrDefault(x => x.Attributes.Contains("class") && x.Attributes["class"].Value == "feedflare");
			if (feedflare != null)
				feedflare.Remove();

			return doc.DocumentNode.OuterHtml;
		}

		private string GetArticleHTML(string json)
		{
			JObject o = JObject.Parse(json);

			// Returns the "content" property as a string, or null when the property is absent.
			return (string)o["content"];
		}


		private void AlertUser(string title, string message)
		{
		}

		void AdjustTopMargin(View view, int topMargin)
		{
			var toolbarLayout = (FrameLayout.LayoutParams)view.LayoutParameters;
			// Returning early avoids reassigning LayoutParameters, which would trigger a new
			// layout pass. The view's parent must provide FrameLayout parameters.
			if (toolbarLayout.TopMargin == topMargin)
			{
				return;
			}

			toolbarLayout.TopMargin = topMargin;
			view.LayoutParameters = toolbarLayout;
		}

		protected override void UpdateFlexibleSpace(int scrollY)
		{
			// The scrollable content is moved first, and then the header is laid out to match it.
			Scrollable.ScrollVerticallyTo (scrollY);
			UpdateFlexibleSpace(scrollY, View);
		}

		protected override void UpdateFlexibleSpace(int scrollY, View view)
		{
			int toolbarSize = GetToolBarSize();
			int newFlexibleSpaceImageHeight = Resources.GetDimensionPixelSize(Resource.Dimension.flexible_space_image_height);

			float minOverlayTransitionY = newFlexibleSpaceImageHeight - GetToolBarSize();

			// The image and overlay follow the scroll but stop once only a toolbar-high strip
			// remains. For example, with a toolbar of 168 and an overlay of 720, the value is
			// clamped to [-552, 0], so scrollY 300 gives -300.
			float contentY = ScrollUtils.GetFloat(-scrollY, GetToolBarSize() - mOverlayView.Height, 0);
			ViewHelper.SetTranslationY(mOverlayView, contentY);
			ViewHelper.SetTranslationY(articleImage, contentY);
			// The fade runs over the distance from the full image height to the toolbar height.
			// For example, with a height of 720 and a toolbar of 168, scrollY 300 gives alpha 300
			// / 552 ≈ 0.54, and the result is clamped to the range 0 to 1.
			ViewHelper.SetAlpha(mOverlayView, ScrollUtils.GetFloat(scrollY/minOverlayTransitionY, 0, 1));
		}
	}
}
