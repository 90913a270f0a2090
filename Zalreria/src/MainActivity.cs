/*
 * Sets up the toolbar, wires its two buttons to AddSubsActivity and SettingsActivity, and builds
 * the four-page pager with its tab strip. One PageChangedListener is created here, exposed as
 * PageListener, and attached to the strip. Categories is filled at the very start of OnCreate,
 * before any page fragment builds its view, and TopicsFragment reads it then.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using UK.CO.Chrisjenx.Calligraphy;
using com.refractored;
using Zalreria.Adapters;
using Zalreria.Fragments;

namespace Zalreria
{
	// The main screen: ARTICLES, VIDEOS, TOPICS and SOURCES pages under tabs, and the toolbar's
	// add-sources and settings entries.
	[Activity (Label = "XReader", Icon = "@drawable/icon", Theme = "@style/MaterialTheme")]
	public class MainActivity : AppCompatActivity
	{
		private ViewPager pager;
		private PagerSlidingTabStrip tabs;

		public NewsActivity.PageChangedListener PageListener{ get; set; }

		// The topics of the TOPICS page, in the order of TopicsActivity.
		public string[] Categories{ get; set; }

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// TopicsFragment opens NewsActivity with the entry at the tapped position, so
			// reordering this list changes which topic each cell opens.
			Categories = new []{ "News", "Business", "Tech", "Auto", "Science", "Entertainment", "Photo & Design", "Sports", "Life", "Food & Drink", "Travel" };

			SetContentView (Resource.Layout.Main);
			var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar> (Resource.Id.toolbar);
			// Removes the toolbar's default start and end insets so the custom toolbar layout
			// spans its full width.
			toolbar.SetContentInsetsAbsolute (0, 0);
			this.SetSupportActionBar (toolbar);

			FindViewById (Resource.Id.tbAddSub).Click += tbAddSub_Click;
			FindViewById (Resource.Id.tbSettings).Click += tbSettings_Click;

			PageListener = new NewsActivity.PageChangedListener (this);

			pager = (ViewPager)FindViewById (Resource.Id.mainPager);
			tabs = (PagerSlidingTabStrip)FindViewById (Resource.Id.tabs);
			// Attached to the strip rather than to the pager, because SetViewPager installs the
			// strip's own page listener on the pager and the strip passes the events on.
			tabs.OnPageChangeListener = PageListener;

			// MainPagerAdapter titles the pages by position, so this order is fixed.
			pager.Adapter = new MainPagerAdapter (this.SupportFragmentManager) {
				Fragments = new List<Android.Support.V4.App.Fragment> {
					new NewsFragment{ Topic = "News stream" },
					new VideosFragment{ Topic = "Videos" },
					new TopicsFragment (),
					new SourcesFragment ()
				}
			};

			tabs.SetViewPager (pager);
		}

		void tbAddSub_Click (object sender, EventArgs e)
		{
			StartActivity (typeof(AddSubsActivity));
		}

		void tbSettings_Click (object sender, EventArgs e)
		{
			StartActivity (typeof(SettingsActivity));
		}

		protected override void AttachBaseContext (Context @base)
		{
			base.AttachBaseContext (CalligraphyContextWrapper.Wrap (@base));
		}
	}
}
