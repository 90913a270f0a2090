/*
 * Loads the same list of items NewsFragment would and shows them in a ViewPager of detail pages.
 * OnCreate is async, so pager and feeds stay null until the repository returns, which is why
 * OnSaveInstanceState checks pager first. OnPageSelected is the pager's listener and is also
 * called once directly for the starting page, because setting CurrentItem before the listener is
 * attached raises no event for it.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using UK.CO.Chrisjenx.Calligraphy;
using Zalreria.Adapters;
using Zalreria.Data;

namespace Zalreria
{
	// Pages through the list NewsFragment shows for the "Topic" extra, opened at the "Url" item.
	// Each page shown is marked read and announced with "SCROLL_NEWS", so the list greys it and
	// scrolls to it.
	[Activity (Label = "XReader", Icon = "@drawable/icon", Theme = "@style/MaterialTheme")]
	public class ItemDetailActivity : AppCompatActivity, ViewPager.IOnPageChangeListener
	{
		private string topic;
		private List<FeedItem> feeds;
		private ViewPager pager;

		protected override async void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.item_detail_pager);

			topic = Intent.GetStringExtra ("Topic");
			// After a rotation, the page shown last.
			var url = bundle == null ? Intent.GetStringExtra ("Url") : bundle.GetString ("Url");

			// Three sources: the "News stream" tab loads all news (a null topic), a topic starting
			// with "http" is a feed address loaded directly, and anything else is a category name.
			if (topic == "News stream") {
				feeds = await Repository.GetNews (null);
			} else if (topic.StartsWith ("http")) {
				feeds = await Repository.GetFeeds (topic);
			} else {
				feeds = await Repository.GetNews (topic);
			}

			pager = FindViewById<ViewPager> (Resource.Id.pager);
			pager.Adapter = new ItemDetailSlideAdapter (SupportFragmentManager, feeds);
			var position = feeds.FindIndex (x => x.UniqueId == url);
			pager.CurrentItem = position;
			pager.AddOnPageChangeListener (this);
			OnPageSelected (position);
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			if (pager != null) {
				// The item's id, not its index, is saved, and OnCreate looks it up again in the
				// freshly loaded list.
				outState.PutString ("Url", feeds [pager.CurrentItem].UniqueId);
			}
			base.OnSaveInstanceState (outState);
		}

		public void OnPageScrollStateChanged (int state)
		{
		}

		public void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels)
		{
		}

		public async void OnPageSelected (int position)
		{
			var uniqueId = feeds [position].UniqueId;
			await Repository.MarkAsRead (uniqueId);

			var intent = new Intent ("SCROLL_NEWS");
			intent.PutExtra ("topic", topic);
			intent.PutExtra ("uniqueId", uniqueId);
			intent.PutExtra ("scroll", true);
			SendBroadcast (intent);
		}

		protected override void AttachBaseContext (Context @base)
		{
			base.AttachBaseContext (CalligraphyContextWrapper.Wrap (@base));
		}
	}
}
