/*
 * Shows a tabbed screen of news and video lists for either a named topic or a single news source.
 * The topic comes from the launching Intent on a fresh start, or from the saved bundle on
 * recreation. Source and video URLs are always read from the Intent. The header title and icon
 * come either from the topic name or from a repository lookup of the source. The page list is then
 * built and handed to MainPagerAdapter, and the tab strip is bound to the pager.
 * OnSaveInstanceState stores the topic and fragment references under the keys that OnCreate reads
 * back, so a recreated screen reuses the same fragments.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using UK.CO.Chrisjenx.Calligraphy;
using Zalreria.Data;
using Zalreria.Fragments;
using com.refractored;
using Com.Nostra13.Universalimageloader.Core;
using Com.Nostra13.Universalimageloader.Core.Display;
using Android.Runtime;
using Xamarin.NineOldAndroids.Views;
using Com.Squareup.Picasso;
using Com.Nostra13.Universalimageloader.Cache.Disc.Naming;
using Zalreria.Adapters;

namespace Zalreria
{
	[Activity (Label = "XReader", Icon = "@drawable/icon", Theme = "@style/MaterialTheme")]
	public class NewsActivity : AppCompatActivity
	{
		private string topic;
		/// <summary>
		/// The fade lasts 700 ms and is shared by every DisplayImage call from this activity.
		/// </summary>
		private FadeInBitmapDisplayer displayer = new FadeInBitmapDisplayer (700);
		private ViewPager pager;
		private PagerSlidingTabStrip tabs;
		private NewsFragment newsFragment;
		private VideosFragment videosFragment;

		public PageChangedListener PageListener{ get; set; }

		/// <summary>
		/// Because this is async void, OnCreate returns to the framework at the first await. The
		/// pager and tabs are configured only when the repository calls complete.
		/// </summary>
		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			if (bundle == null) {
				// Get sent Topic string. If null, get News Source Url string.
				topic = Intent.GetStringExtra ("topic");
			} else {
				// this is from recreating, not opening
				topic = bundle.GetString ("topic");
			}
			
			// These extras are not written to the bundle; they are re-read from the Intent, which
			// survives recreation.
			var newsSourceUrl = Intent.GetStringExtra ("newsUrl");
			var videoChannelUrl = Intent.GetStringExtra ("videosUrl");

			SetContentView (Resource.Layout.Activity_News);
			var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar> (Resource.Id.toolbar);
			// Zero insets let the custom title and icon start at the toolbar's edge.
			toolbar.SetContentInsetsAbsolute (0, 0);
			this.SetSupportActionBar (toolbar);

			// The listener's constructor looks up the header and toolbar views, so it must run
			// after SetContentView.
			PageListener = new PageChangedListener (this);

			var title = (TextView)FindViewById (Resource.Id.Title);
			var icon = (ImageView)FindViewById (Resource.Id.Icon);

			// News section in this case is the Name of the topic.
			if (topic != null) {
				// Set title
				title.Text = topic;

				// Set up icon
				SetImage (icon, topic);
			} else if (newsSourceUrl.StartsWith ("http")) {
				// The small variant of the source's image is used, e.g. "a/logo.png" becomes
				// "a/logo_small.png" through GetSmallFilename.
				var ns = await Repository.GetNewsSource (newsSourceUrl);
				// Set title
				title.Text = ns.Name;

				// Set up icon
				DisplayImage (GetSmallFilename (ns.Image), icon, displayer);
			}


			pager = (ViewPager)FindViewById (Resource.Id.viewpager);
			// Keeps one page on each side alive, so with at most two tabs both fragments stay in
			// memory.
			pager.OffscreenPageLimit = 1;
			tabs = (PagerSlidingTabStrip)FindViewById (Resource.Id.tabs);
			tabs.SetBackgroundResource (Resource.Drawable.tab_background);
			// Converts 11 sp to whole pixels, e.g. a scaled density of 2.0 gives 22 px.
			tabs.TabTextSize = (int)TypedValue.ApplyDimension (ComplexUnitType.Sp, 11, Resources.DisplayMetrics);
			var tf = TypefaceUtils.Load (Assets, "fonts/Bold.ttf");
			tabs.SetTypeface (tf, TypefaceStyle.Bold);
			tabs.OnPageChangeListener = PageListener;

			var fragments = new List<Android.Support.V4.App.Fragment> ();

			// A null bundle means a fresh start, so the fragments must be created here; otherwise
			// the saved ones are reused.
			if (bundle == null) {
				if (topic == null) {
					// News section is a single news source
					newsFragment = new NewsFragment{ Topic = newsSourceUrl };
					fragments.Add (newsFragment);

					// The videos tab appears only when the Intent carried a video channel URL.
					if (videoChannelUrl != null) {
						videosFragment = new VideosFragment{ Topic = videoChannelUrl };
						fragments.Add (videosFragment);
					}
				} else {
					// News section is one of the Topics
					var subsInTopic = await Repository.GetNewsSources (topic);
					var clipsInTopic = await Repository.GetVideoSources (topic);

					// A tab is added only for a category that has sources. When both counts are
					// zero, the pager gets no pages.
					if (subsInTopic.Count > 0) {
						newsFragment = new NewsFragment{ Topic = topic };
						fragments.Add (newsFragment);
					}

					if (clipsInTopic.Count > 0) {
						videosFragment = new VideosFragment{ Topic = topic };
						fragments.Add (videosFragment);
					}
				}
			} else {
				// Recreating - reuse the already instantiated fragments
				newsFragment = (NewsFragment)SupportFragmentManager.GetFragment (bundle, "newsFragment");
				// The keys must match those written in OnSaveInstanceState. The null checks cover
				// a tab that was never created, and so never saved.
				videosFragment = (VideosFragment)SupportFragmentManager.GetFragment (bundle, "videosFragment");

				if (newsFragment != null) {
					fragments.Add (newsFragment);
				}
				if (videosFragment != null) {
					fragments.Add (videosFragment);
				}
			}

			// List order is tab order: news before videos.
			pager.Adapter = new MainPagerAdapter (this.SupportFragmentManager) {
				Fragments = fragments
			};

			// Called after the adapter is set, because the strip builds its tabs from the pager's
			// adapter.
			tabs.SetViewPager (pager);
		}


		protected override void OnSaveInstanceState (Bundle outState)
		{
			// Only the topic is saved; a null topic is stored as null, which sends the next
			// OnCreate down the single-source path.
			outState.PutString ("topic", this.topic);
			if (newsFragment != null) {
				SupportFragmentManager.PutFragment (outState, "newsFragment", newsFragment);
			}
			if (videosFragment != null) {
				SupportFragmentManager.PutFragment (outState, "videosFragment", videosFragment);
			}
				
			base.OnSaveInstanceState (outState);
		}


		/// <summary>
		/// Brings the header back into view whenever the user switches tabs.
		/// </summary>
		public class PageChangedListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
		{
			private View mHeaderView;
			private View mToolbarView;

			public PageChangedListener (Activity activity)
			{
				this.Parent = activity;
				mHeaderView = activity.FindViewById (Resource.Id.header);
				mToolbarView = activity.FindViewById (Resource.Id.toolbar);
			}

			public Activity Parent{ get; set; }


			public void OnPageScrollStateChanged (int state)
			{
			}


			public void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels)
			{
			}


			public void OnPageSelected (int position)
			{
				// Switching pages - ensure action bar is shown
				if (mHeaderView != null) {
					ShowToolbar ();
				}
			}

			public void ShowToolbar ()
			{
				// Show the Action Bar
				if (mHeaderView != null && ViewHelper.GetTranslationY (mHeaderView) != 0) {
					ViewPropertyAnimator.Animate (mHeaderView).Cancel ();
					ViewPropertyAnimator.Animate (mHeaderView).TranslationY (0).SetDuration (200).Start ();
				}
			}

			private void HideToolbar ()
			{
				// Hide the Action Bar
				if (mHeaderView != null) {
					var currentY = ViewHelper.GetTranslationY (mHeaderView);
					var height = mToolbarView.Height;

					// Slides the header up by the toolbar height, e.g. a 56 px toolbar moves it to
					// -56; it skips the animation if it is already there.
					if (currentY != -height) {
						ViewPropertyAnimator.Animate (mHeaderView).Cancel ();
						ViewPropertyAnimator.Animate (mHeaderView).TranslationY (-height).SetDuration (200).Start ();
					}
				}
			}
		}

		protected override void AttachBaseContext (Context @base)
		{
			// Wrapping the base context lets Calligraphy apply its fonts to views inflated by this
			// activity.
			base.AttachBaseContext (CalligraphyContextWrapper.Wrap (@base));
		}


		private string GetSmallFilename (string imageUrl)
		{
			// Only a URL that ends exactly in one of these extensions is changed. One with a query
			// string after the extension is returned unchanged.
			var index = 0;

			// Find index of last period (exclusive of any stuff after the .png or .jpg)
			if (imageUrl.EndsWith (".png")) {
				index = imageUrl.LastIndexOf (".png");

			} else if (imageUrl.EndsWith (".jpg")) {
				index = imageUrl.LastIndexOf (".jpg");

			} else if (imageUrl.EndsWith (".jpeg")) {
				index = imageUrl.LastIndexOf (".jpeg");

			} else if (imageUrl.EndsWith (".gif")) {
				index = imageUrl.LastIndexOf (".gif");
			} else {
				return imageUrl;
			}

			// "_small" goes just before the extension, e.g. "x/pic.jpeg" becomes
			// "x/pic_small.jpeg".
			return imageUrl.Insert (index, "_small");
		}


		private static void DisplayImage (string imageUrl, ImageView imageView, FadeInBitmapDisplayer displayer)
		{
			// Shows the placeholder while loading, caches on disc and in memory, and fades the
			// result in using the shared displayer.
			var options = new DisplayImageOptions.Builder ()
				.ShowStubImage (Resource.Drawable.placeholder)
				.CacheOnDisc (true)
				.CacheInMemory (true)
				.Displayer (displayer)
				.Build ();
			
			ImageLoader.Instance.DisplayImage (imageUrl, imageView, options);
		}



		#region SetImage by Topic
		private void SetImage (ImageView imageView, string topic)
		{
			// The match is exact and case-sensitive; any other topic leaves the icon as it is.
			switch (topic) {
			case "News":
				Picasso.With (this).Load (Resource.Drawable.actionbar_icon).Fit ().Into (imageView); 
				break;
			case "Business":
				Picasso.With (this).Load (Resource.Drawable.cube).Fit ().Into (imageView); 
				break;
			case "Tech":
				Picasso.With (this).Load (Resource.Drawable.tech2).Fit ().Into (imageView); 
				break;
			case "Science":
				Picasso.With (this).Load (Resource.Drawable.telescope).Fit ().Into (imageView); 
				break;
			case "Sports":
				Picasso.With (this).Load (Resource.Drawable.ball2).Fit ().Into (imageView); 
				break;
			case "Auto":
				Picasso.With (this).Load (Resource.Drawable.car).Fit ().Into (imageView); 
				break;
			case "Entertainment":
				Picasso.With (this).Load (Resource.Drawable.star).Fit ().Into (imageView); 
				break;
			case "Photo & Design":
				Picasso.With (this).Load (Resource.Drawable.paint_brush_telegraph).Fit ().Into (imageView); 
				break;
			case "Food & Drink":
				Picasso.With (this).Load (Resource.Drawable.food).Fit ().Into (imageView); 
				break;
			case "Life":
				Picasso.With (this).Load (Resource.Drawable.spiral).Fit ().Into (imageView); 
				break;
			case "Travel":
				Picasso.With (this).Load (Resource.Drawable.sunset).Fit ().Into (imageView); 
				break;

			default:
				break;
			}
		}

		#endregion
	}
}
