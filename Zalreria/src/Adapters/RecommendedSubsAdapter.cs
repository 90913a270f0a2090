/*
 * Shows recommended subscriptions in a sticky-header grid with one header per topic. Subscribed
 * entries use a layout with a delete button, and the rest use a layout with an add button. Each
 * button gets a SubscriptionClickListener that asks for confirmation, awaits NewsLoader to
 * subscribe or unsubscribe, broadcasts REFRESHSUBS, flips the item's Subscribed flag and calls
 * NotifyDataSetChanged so the row is rebound with the other layout. Thumbnails go through the
 * shared Universal Image Loader instance, using a "_small" variant of each image URL.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.App;
using Com.Nostra13.Universalimageloader.Core;
using Com.Nostra13.Universalimageloader.Core.Display;
using Java.Lang;
using System.Linq;
using Zalreria.Code;
using Zalreria.Data;
using Exception = System.Exception;
using Object = Java.Lang.Object;
using Com.Zenrirel.Widget.Stickygridheaders;

namespace Zalreria.Adapters
{
    public class RecommendedSubsAdapter :
        BaseAdapter, IStickyGridHeadersBaseAdapter
    {
        private IEnumerable<Subscription> subscriptions;
        private Context context;

        private string[] topics;

        private ProgressDialog barProgressDialog;
        /// <summary>
        /// One 700 ms fade-in displayer is shared by every row this adapter binds.
        /// </summary>
        private FadeInBitmapDisplayer displayer = new FadeInBitmapDisplayer(700, true, false, false);

        public RecommendedSubsAdapter(Activity activity, IEnumerable<Subscription> subs, IEnumerable<string> topics)
        {
            context = activity;
            subscriptions = subs;
            // Topics are copied into an array once, so header indexes follow the order given at
            // construction, and later changes to the passed sequence are not seen.
            this.topics = topics.ToArray();
        }

        public override int ViewTypeCount { get { return 2; } }

        /// <summary>
        /// Type 0 means subscribed and type 1 means not subscribed. Because this reads the live
        /// Subscribed flag, toggling it and notifying the adapter makes the grid rebind that row
        /// with the other layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return subscriptions.ElementAt(position).Subscribed ? 0 : 1;
        }

        public override int Count
        {
            get
            {
                // A null subscription list reports zero items, so the grid draws nothing.
                if (subscriptions == null) return 0;
                return subscriptions.Count();
            }
        }

        public override Object GetItem(int position)
        {
            return subscriptions.ElementAt(position);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {             
            // Retrieve the view type
            var itemViewType = GetItemViewType(position);
            // A recycled convertView comes back for the same view type, so a layout is only
            // inflated for fresh views. The lookups below need txtTitle, txtDescription and
            // imageView to exist in both layouts.
            if (convertView == null)
            {
                // Inflate the correct convertView
                var li = (LayoutInflater) context.GetSystemService(Context.LayoutInflaterService);
                if (itemViewType == 0)
                {
                    convertView = li.Inflate(Resource.Layout.grid_subscribed_src, null);
                }
                else
                {
                    convertView = li.Inflate(Resource.Layout.grid_src, null);
                }
            }
            
            var txtTitle = (TextView) convertView.FindViewById(Resource.Id.txtTitle);
            var txtDescription = (TextView) convertView.FindViewById(Resource.Id.txtDescription);
            var imageView = (ImageView) convertView.FindViewById(Resource.Id.imageView);

            var subscription = subscriptions.ElementAt(position);
            txtTitle.Text = subscription.Name;
            txtDescription.Text = subscription.Description;
            
            // The image URL is rewritten to its "_small" form before loading, and the stub
            // drawable shows until the load finishes.
            DisplayImage(GetSmallFilename(subscription.Image), imageView, displayer);

            if (itemViewType == 0)
            {
                // The listener is replaced on every bind, so a recycled button always acts on the
                // subscription currently shown in that row.
                var delBtn = (ImageButton) convertView.FindViewById(Resource.Id.btnDelete);
                delBtn.SetOnClickListener(new SubscriptionClickListener
                {
                    Sub = subscription,
                    Context = context,
                    Adapter = this,
                    Subscribe = false
                });
            }

			if (itemViewType == 1)
			{
				var addBtn = (ImageButton)convertView.FindViewById(Resource.Id.btnAdd);
				addBtn.SetOnClickListener(new SubscriptionClickListener
				{
					Sub = subscription,
					Context = context,
					Adapter = this,
					Subscribe = true
				});
			}
            
            return convertView;
        }

        /// <summary>
        /// Options are rebuilt on each call: they show default_source while loading, cache on disc
        /// and in memory, and use the shared fade-in displayer.
        /// </summary>
        private static void DisplayImage(string imageUrl, ImageView imageView, FadeInBitmapDisplayer displayer)
        {
            var options = new DisplayImageOptions.Builder()
                .ShowStubImage(Resource.Drawable.default_source)
                .CacheOnDisc(true)
                .CacheInMemory(true)
                .Displayer(displayer)
                .Build();

            var imageLoader = ImageLoader.Instance;
            imageLoader.DisplayImage(imageUrl, imageView, options);
        }

        /// <summary>
        /// Inserts "_small" before a recognised extension, for example "logo.png" becomes
        /// "logo_small.png". Matching is case-sensitive, so "logo.PNG" or a name without one of the
        /// four extensions is returned unchanged.
        /// </summary>
        private string GetSmallFilename(string imageUrl)
        {
            var position = 0;
            if (imageUrl.EndsWith(".png"))
            {
                position = imageUrl.LastIndexOf(".png");
            }
            else if (imageUrl.EndsWith(".jpg"))
            {
                position = imageUrl.LastIndexOf(".jpg");
            }
            else if (imageUrl.EndsWith(".jpeg"))
            {
                position = imageUrl.LastIndexOf(".jpeg");
            }
            else if (imageUrl.EndsWith(".gif"))
            {
                position = imageUrl.LastIndexOf(".gif");
            }
            else return imageUrl;

            return imageUrl.Insert(position, "_small");
        }

        /// <summary>
        /// Counts the subscriptions whose Category equals the topic at this header index. Items are
        /// tied to headers only by these counts, so the subscription sequence has to list each
        /// topic's items together and in the same order as topics.
        /// </summary>
        public int GetCountForHeader(int position)
        {
            var topic = topics[position];
            return subscriptions.Count(x => x.Category == topic);
        }

        /// <summary>
        /// Header views are recycled like item views: a grid_header layout is inflated only when
        /// none is passed in, and its caption is then set to the topic.
        /// </summary>
        public View GetHeaderView(int position, View convertView, ViewGroup parent)
        {
            var topic = topics[position];

            if (convertView == null)
            {
                convertView = ((LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.grid_header, null);
            }

            var caption = convertView.FindViewById<TextView>(Resource.Id.caption);
            caption.Text = topic;

            return convertView;
        }

        public int NumHeaders
        {
            get { return topics.Count(); }
        }
    }

	/// <summary>
	/// Acts both as the add/delete button's click listener and as the YES handler of the
	/// confirmation dialog it opens, because ShowOptionsDialog passes itself as the positive
	/// listener. Subscribe selects the direction of both steps.
	/// </summary>
	class SubscriptionClickListener : Object, IDialogInterfaceOnClickListener, View.IOnClickListener
	{
		/// <summary>
		/// Set by ShowProgress before the await, and dismissed once the outcome alert has been
		/// shown.
		/// </summary>
		private ProgressDialog barProgressDialog;

		public bool Subscribe { get; set; }
		public Subscription Sub { get; set; }
		public Context Context { get; set; }
		public BaseAdapter Adapter { get; set; }

		public void OnClick(View view)
		{
			if (this.Subscribe)
			{
				ShowOptionsDialog("Confirm", "Are you sure you want to subscribe to " + Sub.Name + "?");
				return;
			}

			ShowOptionsDialog("Confirm", "Are you sure you want to unsubscribe from " + Sub.Name + "?");
		}

		void AlertUser(string title, string message)
		{
			var builder = new Android.Support.V7.App.AlertDialog.Builder(Context, Resource.Style.DarkDialog);
			builder.SetTitle(title)
				   .SetPositiveButton("OK", new EmptyDialogClickListener())
				   .SetMessage(message)
				   .Create()
				   .Show();
		}

		private void ShowOptionsDialog(string title, string message)
		{
			var alert = new Android.Support.V7.App.AlertDialog.Builder(Context, Resource.Style.DarkDialog);
			alert.SetTitle(title);
			alert.SetMessage(message);

			alert.SetPositiveButton("YES", this);
			alert.SetNegativeButton("NO", new EmptyDialogClickListener());

			alert.Create().Show();
		}

		void ShowProgress(string message)
		{
			barProgressDialog = new ProgressDialog(Context, Resource.Style.DarkDialog);
			barProgressDialog.SetCancelable(false);
			barProgressDialog.SetCanceledOnTouchOutside(false);
			barProgressDialog.SetMessage(message);
			barProgressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
			barProgressDialog.Show();
		}

		/// <summary>
		/// Only the YES button does anything. The progress spinner stays up while NewsLoader runs.
		/// On success the outcome alert appears, REFRESHSUBS is broadcast, and the item's flag is
		/// updated locally, so the grid switches layouts without reloading. On failure only an
		/// alert is shown, and the flag is left unchanged.
		/// </summary>
		public async void OnClick(IDialogInterface dialog, int which)
		{
			if (which == (int)Android.Content.DialogButtonType.Positive)
			{
				if (this.Subscribe)
				{
					ShowProgress("Adding " + this.Sub.Name + " to your sources");
					var success = await NewsLoader.Subscribe(Sub.Name, Context);
					if (success)
					{
						AlertUser("Success!", "You have successfully subscribed to " + Sub.Name);

						var intentRefresh = new Android.Content.Intent("REFRESHSUBS");
						Context.SendBroadcast(intentRefresh);

						// Flipping the flag before NotifyDataSetChanged is what moves this row
						// from the add layout to the subscribed layout.
						Sub.Subscribed = true;
						Adapter.NotifyDataSetChanged();
					}
					else
					{
						AlertUser("Failure!", "Failed to add subscription");
					}
				}
				else
				{
					ShowProgress("Removing " + this.Sub.Name + " from your sources");
					var success = await NewsLoader.Unsubscribe(Sub.Name, Context);
					if (success)
					{
						AlertUser("Success", "You have successfully unsubscribed from " + Sub.Name);

						var intentRefresh = new Android.Content.Intent("REFRESHSUBS");
						Context.SendBroadcast(intentRefresh);

						Sub.Subscribed = false;
						Adapter.NotifyDataSetChanged();
					}
					else
					{
						AlertUser("Failure", "Failed to unsubscribe from " + Sub.Name);
					}
				}

				// The dismiss runs on both the success and failure paths, after the alert has been
				// shown.
				this.barProgressDialog.Dismiss();
			}
		}
	}
}
