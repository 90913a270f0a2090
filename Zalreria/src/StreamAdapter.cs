/*
 * Turns a mixed list of feed entries and native ads into list rows for an Android adapter view.
 * GetItemViewType sorts each entry into one of four row kinds. SetViewByType inflates the matching
 * layout only when no recycled view is offered. GetView then fills the row: an ad gets its title,
 * body and cover bound and is registered for interaction, while a feed item goes through a cached
 * ViewHolder and gets trimmed text, a relative time from TimePassedConverter and images from the
 * shared image loader. InsertAd and InsertAds splice ads into the same list and ask the view to
 * refresh.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Zalreria.Data;
using Com.Nostra13.Universalimageloader.Core;
using Com.Nostra13.Universalimageloader.Core.Display;
using Xamarin.Facebook.Ads;
using System.Linq;
using Com.Nostra13.Universalimageloader.Core.Listener;
using Java.Lang;
using Android.Views.Animations;
using Android.Content.PM;
using Math = System.Math;

namespace Zalreria
{
    public class StreamAdapter : BaseAdapter
    {
        /// <summary>
        /// Holds both FeedItem and NativeAd entries; members check for NativeAd first and cast
        /// anything else to FeedItem.
        /// </summary>
        public List<Java.Lang.Object> Feeds;
        private Context context;
        public View CurrentView { get; set; }
        private int currentPosition = 1;
        private int columnCount = 1;
        public bool StartedScrolling;
        /// <summary>
        /// One displayer is shared by all rows, so each loaded bitmap fades in over 700 ms.
        /// </summary>
        private FadeInBitmapDisplayer displayer = new FadeInBitmapDisplayer(700, true, false, false);
        private List<int> bigPositions = new List<int>();

        /// <summary>
        /// Stored on a row's Tag so a recycled row skips the FindViewById lookups.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public TextView Title { get; set; }
            public TextView Subtitle { get; set; }
            public TextView Source { get; set; }
            public TextView Time { get; set; }
            public ImageView Image { get; set; }
            public ImageView SubImage { get; set; }
        }

        /// <summary>
        /// Forwards a click to Listener together with ClickedItem, so both must be set before the
        /// first click.
        /// </summary>
        public class MyClickListener : Java.Lang.Object, View.IOnClickListener
        {
            public Zalreria.Code.IOnMyGridTouchListener Listener { get; set; }
            public FeedItem ClickedItem { get; set; }
            public void OnClick(View v)
            {
                Listener.OnGridItemClick(v, ClickedItem);
            }
        }

        public StreamAdapter(Context context, List<Java.Lang.Object> feeds)
        {
            Feeds = feeds;
            this.context = context;
            columnCount = context.Resources.GetInteger(Resource.Integer.num_columns);
        }

        public override int Count
        {
            get
            {
                return Feeds.Count();
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return Feeds.ElementAt(position);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Must exceed the highest value GetItemViewType returns (3), since Android requires every
        /// view type to be below this count.
        /// </summary>
        public override int ViewTypeCount
        {
            get
            {
                return 4;
            }
        }

        /// <summary>
        /// Returns 3 for an ad, 0 for a feed item with no image URL, 1 when ImageType is exactly
        /// "large", and 2 for any other image; SetViewByType maps each value to its own layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            currentPosition = position;
            var item = Feeds.ElementAt(position);
            if (item is NativeAd)
            {
                return 3;
            }

            if (((FeedItem) item).ImageUrl == null)
            {
                return 0;
            }
            else
            {
                if (((FeedItem) item).ImageType == "large")
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The type is worked out first because the list hands back a recycled convertView only
            // for the same type, so a reused view already has the right layout.
            var type = GetItemViewType(position);
            convertView = SetViewByType(convertView, parent, type);

            if (type == 3)
            {
                var nativeAd = (NativeAd) Feeds.ElementAt(position);
                convertView.FindViewById<TextView>(Resource.Id.adTitle).Text = nativeAd.AdTitle;
                convertView.FindViewById<TextView>(Resource.Id.adDescription).Text = nativeAd.AdBody;
                convertView.FindViewById<MediaView>(Resource.Id.adCover).SetNativeAd(nativeAd);
                nativeAd.RegisterViewForInteraction(convertView);
                return convertView;
            }

            var holder = convertView.Tag as ViewHolder;
            if (holder == null)
            {
                holder = new ViewHolder
                {
                    Title = convertView.FindViewById<TextView>(Resource.Id.title),
                    Subtitle = convertView.FindViewById<TextView>(Resource.Id.subtitle),
                    Source = convertView.FindViewById<TextView>(Resource.Id.source),
                    Time = convertView.FindViewById<TextView>(Resource.Id.time),
                    Image = convertView.FindViewById<ImageView>(Resource.Id.previewImage_alt),
                    SubImage = convertView.FindViewById<ImageView>(Resource.Id.previewImage)
                };
                convertView.Tag = holder;
            }

            // Ad rows returned earlier, so from here the entry is cast to FeedItem.
            var item = (FeedItem) Feeds.ElementAt(position);
            holder.Title.Text = item.Title;
            SetLongText(holder.Subtitle, item.Subtitle);
            holder.Source.Text = item.SourceName;
            holder.Time.Text = TimePassedConverter.Convert(item.PublishDate);
            // The small image is always requested under the name from GetSmallFilename; the full
            // ImageUrl is loaded only for rows whose type has an image layout.
            DisplayImage(GetSmallFilename(item.SubImage), holder.SubImage, displayer);
            if (type != 0)
            {
                DisplayImage(item.ImageUrl, holder.Image, displayer);
            }

            // Views are recycled, so an unread item must lose the grey of a read one.
            foreach (var imageView in new[] { holder.SubImage, holder.Image }.Where(x => x != null))
            {
                if (item.Read)
                    SetMonochrome(imageView);
                else
                    imageView.ClearColorFilter();
            }
            return convertView;
        }

        /// <summary>
        /// Inflates only when convertView is null and returns a recycled view as is; any type other
        /// than 0, 1 or 2 falls through to the ad layout.
        /// </summary>
        private View SetViewByType(View convertView, ViewGroup parent, int type)
        {
            if (convertView == null)
            {
                LayoutInflater inflater = (LayoutInflater) context.GetSystemService(Context.LayoutInflaterService);
                if (type == 0)
                {
                    convertView = inflater.Inflate(Resource.Layout.stream_item_text, parent, false);
                }
                else if (type == 1)
                {
                    convertView = inflater.Inflate(Resource.Layout.stream_item_top, parent, false);
                }
                else if (type == 2)
                {
                    convertView = inflater.Inflate(Resource.Layout.stream_item_bottom, parent, false);
                }
                else
                {
                    convertView = inflater.Inflate(Resource.Layout.stream_item_ad, parent, false);
                }
            }
            return convertView;
        }

        /// <summary>
        /// Inserts only when position is inside the list and the entry already there is not an ad;
        /// the feed item at that position moves down one place.
        /// </summary>
        public void InsertAd(int position, NativeAd nativeAd)
        {
            if (Feeds != null)
            {
                if (Feeds.Count > position)
                {
                    if (!(Feeds.ElementAt(position) is NativeAd))
                    {
                        Feeds.Insert(position, nativeAd);
                        NotifyDataSetChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Ads go in one at a time in dictionary order, so each insert shifts later entries and a
        /// later key refers to the list as already changed; the view refreshes once at the end.
        /// </summary>
        public void InsertAds(Dictionary<int, NativeAd> ads)
        {
            foreach (KeyValuePair<int, NativeAd> entry in ads)
            {
                int position = entry.Key;
                NativeAd nativeAd = entry.Value;
                if (Feeds != null)
                {
                    if (Feeds.Count > position)
                    {
                        if (!(Feeds.ElementAt(position) is NativeAd))
                        {
                            Feeds.Insert(position, nativeAd);
                        }
                    }
                }
            }
            NotifyDataSetChanged();
        }

        private static void DisplayImage(string imageUrl, ImageView imageView, FadeInBitmapDisplayer displayer)
        {
            // Options are rebuilt on every call: a stub image shows until loading ends, results
            // are cached in memory and on disk, and RGB_565 drops alpha to use two bytes per
            // pixel.
            DisplayImageOptions options = new DisplayImageOptions.Builder()
                    .ShowStubImage(Resource.Drawable.no_url_icon)
                    .CacheOnDisc(true)
                    .CacheInMemory(true)
                    .BitmapConfig(Bitmap.Config.Rgb565)
                    .ImageScaleType(Com.Nostra13.Universalimageloader.Core.Assist.ImageScaleType.Exactly)
                    .Displayer(displayer)
                    .Build();

            var listener = new Zalreria.Code.ImageLoadingListener();
            ImageLoader.Instance.DisplayImage(imageUrl, imageView, options, listener);
        }

        /// <summary>
        /// Inserts "_small" before a trailing .png, .jpg, .jpeg or .gif, so "a/b.jpg" becomes
        /// "a/b_small.jpg"; the check is case-sensitive, so "b.JPG" or a URL ending in a query
        /// string comes back unchanged.
        /// </summary>
        private string GetSmallFilename(string imageUrl)
        {
            int index = 0;
            if (imageUrl.EndsWith(".png"))
            {
                index = imageUrl.LastIndexOf(".png");
            }
            else if (imageUrl.EndsWith(".jpg"))
            {
                index = imageUrl.LastIndexOf(".jpg");
            }
            else if (imageUrl.EndsWith(".jpeg"))
            {
                index = imageUrl.LastIndexOf(".jpeg");
            }
            else if (imageUrl.EndsWith(".gif"))
            {
                index = imageUrl.LastIndexOf(".gif");
            }
            else
            {
                return imageUrl;
            }
            return imageUrl.Insert(index, "_small");
        }

        /// <summary>
        /// Keeps at most the first 400 characters; shorter text is set unchanged.
        /// </summary>
        private void SetLongText(TextView textView, string text)
        {
            int maxLength = 400;
            textView.Text = new string(text.Take(maxLength).ToArray());
        }

        /// <summary>
        /// True when both positions match, or when position is more than three past lastPosition by
        /// an odd amount: 7 after 2 (difference 5) gives true, 6 after 2 (difference 4) gives
        /// false.
        /// </summary>
        private bool BigRequired(int position, int lastPosition)
        {
            int difference = position - lastPosition;
            if (position == lastPosition)
            {
                return true;
            }
            if (difference > 3 && difference % 2 == 1)
            {
                return true;
            }
            return false;
        }

        private void animation_AnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {

        }

        /// <summary>
        /// Each output colour channel becomes 0.33 × (R + G + B) plus 10 while alpha is kept, so a
        /// pixel of 100, 100, 100 turns into 109 in all three channels.
        /// </summary>
        private void SetMonochrome(ImageView iv)
        {
            float brightness = 10f;
            var filter = new ColorMatrixColorFilter(new float[]
            {
                .33f, 0.33f, 0.33f, 0, brightness,
                0.33f, 0.33f, 0.33f, 0, brightness,
                0.33f, 0.33f, 0.33f, 0, brightness,
                0, 0, 0, 1, 0
            });
            iv.SetColorFilter(filter);
        }

        /// <summary>
        /// Caps the TextView at the number of whole lines that fit its laid-out height, e.g. 100 px
        /// at 30 px per line gives 3, then unregisters itself so it runs only once.
        /// </summary>
        public class TextViewLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            public TextView TextView { get; set; }
            public void OnGlobalLayout()
            {
                int height = TextView.Height;
                int lineHeight = TextView.LineHeight;
                int lines = height / lineHeight;
                TextView.SetMaxLines(lines);
                TextView.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);
            }
        }

        public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {

        }
    }

}
