/*
 * Binds a sequence of FeedItem objects to video rows. GetView takes the item at a position, reuses
 * or inflates a row, and fills in the title, source name, relative publish time and two images.
 * Both images go through DisplayImage, which hands the URL to Universal Image Loader with a stub
 * drawable, disc and memory caching, and a fade-in displayer shared by all rows. The side image
 * uses the "_small" variant of SubImage built by GetSmallFilename. Feeds is public and is read
 * again on every call, so replacing it changes what later calls return.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Zalreria.Code;
using Zalreria.Data;
using Com.Nostra13.Universalimageloader.Core;
using Com.Nostra13.Universalimageloader.Core.Display;

namespace Zalreria.Adapters
{
    public class VideosAdapter : BaseAdapter
	{
		private int currentPosition = 1;
		/// <summary>
		/// Enumerated again on each Count and ElementAt call, so a deferred query re-runs each
		/// time; positions follow enumeration order.
		/// </summary>
		public IEnumerable<FeedItem> Feeds;
		private Android.Content.Context context;
		public bool StartedScrolling;
		private int lastBigPosition = -5;
		private int lastposition;

		/// <summary>
		/// One displayer for every load from this adapter; 700 is the fade duration in
		/// milliseconds.
		/// </summary>
		FadeInBitmapDisplayer displayer = new FadeInBitmapDisplayer (700);

		public VideosAdapter(Android.App.Activity activity,IEnumerable<FeedItem> feeds) : base ()
		{
			Feeds = feeds;
			context=activity;
		}

		public override int Count {
			// LINQ uses the collection's own count for lists and arrays; otherwise the whole
			// sequence is walked on each call.
			get { return Feeds.Count(); }
		}
		public override Java.Lang.Object GetItem (int position)
		{
			return Feeds.ElementAt(position);
		}
		public override long GetItemId (int position)
		{
			return position;
		}
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var feedItem = Feeds.ElementAt (position);
			TextView title;
			TextView sourceName;
			TextView sourceAgeDate;
			ImageView SideImage;
			ImageView itemImage;

			if (convertView == null) {
				// Passing the parent with attachToRoot false gives the row its layout parameters
				// without adding it to the list.
				LayoutInflater inflater = ((context as Android.App.Activity)).LayoutInflater;
				try {
					convertView = inflater.Inflate (Resource.Layout.LayoutItemAllVideos, parent, false);
				} catch (System.Exception) {
				}
			}

			title = (TextView)convertView.FindViewById (Resource.Id.lblTitle);
			sourceName = (TextView)convertView.FindViewById (Resource.Id.lblSourceName);
			sourceAgeDate = (TextView)convertView.FindViewById (Resource.Id.LblAgeDate);
			SideImage = (ImageView)convertView.FindViewById (Resource.Id.StoryImage);
			itemImage = (ImageView)convertView.FindViewById (Resource.Id.iitem_image);

			DisplayImage (feedItem.ImageUrl, itemImage, displayer);
			// The main image uses ImageUrl as is; the side image asks for the small variant of
			// SubImage.
			DisplayImage (GetSmallFilename (feedItem.SubImage), SideImage, displayer);
			title.Text = feedItem.Title;
			sourceName.Text = feedItem.SourceName;

			sourceAgeDate.Text = TimePassedConverter.Convert (feedItem.PublishDate);

			return convertView;
		}

		static void DisplayImage (string imageUrl, ImageView imageView, FadeInBitmapDisplayer displayer)
		{
			// Built on every call; the stub drawable shows while loading, and RGB565 uses two
			// bytes per pixel instead of four.
			DisplayImageOptions options = new DisplayImageOptions.Builder ()
				.ShowStubImage (Resource.Drawable.xgiftdefaultbg)
				.CacheOnDisc (true)
				.CacheInMemory (true)
				.BitmapConfig (Bitmap.Config.Rgb565)
				.Displayer (displayer)
				.Build ();
			
			var listener = new ImageLoadingListener ();
			ImageLoader.Instance.DisplayImage (imageUrl, imageView, options, listener);
		}

		/// <summary>
		/// Inserts "_small" before a trailing image extension, e.g. "a/b.jpg" gives
		/// "a/b_small.jpg"; other endings are returned unchanged. LastIndexOf finds the last match, so
		/// "x.png.png" gives "x.png_small.png". A null argument throws.
		/// </summary>
		private string GetSmallFilename (string imageUrl)
		{
			int index = 0;
			// EndsWith(string) is case-sensitive, so "a/B.JPG" matches no branch and is returned
			// unchanged.
			if (imageUrl.EndsWith (".png")) {
				index = imageUrl.LastIndexOf (".png");
			} else if (imageUrl.EndsWith (".jpg")) {
				index = imageUrl.LastIndexOf (".jpg");
			} else if (imageUrl.EndsWith (".jpeg")) {
				index = imageUrl.LastIndexOf (".jpeg");
			} else if (imageUrl.EndsWith (".gif")) {
				index = imageUrl.LastIndexOf (".gif");
			} else
				return imageUrl;

			// Inserting at the extension's index puts "_small" just before its dot.
			return imageUrl.Insert (index, "_small");
		}



	}
}
