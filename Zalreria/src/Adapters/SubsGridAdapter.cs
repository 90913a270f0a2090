/*
 * Drives the user's subscriptions grid in a RecyclerView with drag-to-reorder support. Each bound
 * cell loads a "_small" thumbnail through Universal Image Loader and gets two new listeners. A
 * cell tap opens NewsActivity for that source, adding the matching video source when one has the
 * same name. The options button opens a popup whose item leads to an unsubscribe confirmation and
 * then a REFRESHSUBS broadcast. Moves reorder the in-memory list and pass the new position to
 * Repository.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Java.Lang;
using Com.Nostra13.Universalimageloader.Core;
using Com.Nostra13.Universalimageloader.Core.Assist;
using Com.Nostra13.Universalimageloader.Core.Display;
using Com.Nostra13.Universalimageloader.Core.Listener;
using Android.Support.V7.Widget;
using Android.Views;
using XamarinItemTouchHelper;
using Zalreria.Code;
using Zalreria.Data;

namespace Zalreria.Adapters
{
    internal class SubsGridAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
    {
        /// <summary>
        /// The caller's list is held by reference, so OnItemMove reorders the same list the caller
        /// passed in.
        /// </summary>
        private List<Subscription> subscriptions;
        private FadeInBitmapDisplayer displayer = new FadeInBitmapDisplayer(700, true, false, false);

        public SubsGridAdapter(List<Subscription> subs)
        {
            subscriptions = subs;
        }

        public override int ItemCount
        {
            // A null list reports zero items.
            get { if (subscriptions == null) return 0; else return subscriptions.Count(); }
        }
        public override long GetItemId(int position)
        {
            return position;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflated with attachToRoot false so the RecyclerView can attach and lay out the view
            // itself.
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.grid_item_src, parent, false);
            return new SubscriptionViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var subscription = subscriptions.ElementAt(position);

            var viewHolder = holder as SubscriptionViewHolder;
            viewHolder.Caption.Text = subscription.Name;
            DisplayImage(subscription.Image, viewHolder.Image, displayer);

            // Both listeners are created fresh on every bind, so a recycled holder always refers
            // to the subscription now at this position. The Activity is taken from the image
            // view's context.
            var listener = new PopupClickListener
            {
                 Sub = subscription,
                 Activity = viewHolder.Image.Context as Android.App.Activity
            };
            viewHolder.OptionsButton.SetOnClickListener(listener);

            viewHolder.ItemView.SetOnClickListener(new GridClickListener
                {
                    Sub = subscription
                });                
        }

        /// <summary>
        /// Options use RGB_565 (two bytes per pixel) and EXACTLY scaling for the thumbnails, plus
        /// the stub image and disc and memory caching.
        /// </summary>
        private void DisplayImage(string imageUrl, ImageView imageView, FadeInBitmapDisplayer displayer)
        {
            DisplayImageOptions options =
             new DisplayImageOptions.Builder()
                 .ShowStubImage(Resource.Drawable.default_source)
                 .CacheOnDisc(true)
                 .CacheInMemory(true)
                 .BitmapConfig(Bitmap.Config.Rgb565)
                 .ImageScaleType(ImageScaleType.Exactly)
                 .Displayer(displayer)
                 .Build();
            
            var imgListener = new ImageLoadingListener();
            ImageLoader.Instance.DisplayImage(GetSmallFilename(imageUrl), imageView, options, imgListener);
            options.Dispose();
        }

        /// <summary>
        /// Inserts "_small" before a recognised extension, for example "news.jpeg" becomes
        /// "news_small.jpeg". The check is case-sensitive, and any other ending is returned
        /// unchanged.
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

        public void OnItemDismiss(int position)
        {
        }

        /// <summary>
        /// Removes the item and reinserts it at the target index. For example, moving from 1 to 3
        /// in [A, B, C, D] gives [A, C, D] and then [A, C, D, B]. The adapter is notified of the
        /// move, and the item's UniqueId is passed to Repository with the new and old positions.
        /// Returning true accepts every move.
        /// </summary>
        public bool OnItemMove(int fromPosition, int toPosition)
        {
            var from = this.subscriptions[fromPosition];
            this.subscriptions.Remove(from);
            this.subscriptions.Insert(toPosition, from);

            NotifyItemMoved(fromPosition, toPosition);

            Repository.SetSortedPosition(from.UniqueId, toPosition, fromPosition);

            return true;
        }
    }

    /// <summary>
    /// Looks up the title, image and options button once per inflated view, so binding does not
    /// repeat FindViewById.
    /// </summary>
    public class SubscriptionViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image { get; private set; }
        public TextView Caption { get; private set; }
        public ImageButton OptionsButton { get; private set; }

        public SubscriptionViewHolder(View itemView) : base(itemView)
        {
            Caption = (TextView)itemView.FindViewById(Resource.Id.txtTitle);
            Image = (ImageView)itemView.FindViewById(Resource.Id.imageView);
            OptionsButton = (ImageButton) itemView.FindViewById(Resource.Id.btnOptions);
        }
    }

    /// <summary>
    /// Opens NewsActivity with the subscription's UniqueId as "newsUrl". It also adds "videosUrl"
    /// when a video source with exactly the same name exists. SingleOrDefault throws if two video
    /// sources share that name.
    /// </summary>
    public class GridClickListener : Java.Lang.Object, View.IOnClickListener
    {
        public Subscription Sub { get; set; }

        public async void OnClick(View v)
        {
            var videoSources = await Repository.GetVideoSources();
            var source = videoSources.SingleOrDefault(x => x.Name == Sub.Name);

            var intent = new Android.Content.Intent(v.Context, typeof(NewsActivity));
            intent.PutExtra("newsUrl", Sub.UniqueId);

            if (source != null)
            {
                intent.PutExtra("videosUrl", source.UniqueId);
            }

            v.Context.StartActivity(intent);
        }
    }

    /// <summary>
    /// Plays three roles: it listens to the options button, to the popup menu, and to the YES
    /// button of the confirmation dialog, and all three lead to one unsubscribe flow.
    /// </summary>
    public class PopupClickListener : Java.Lang.Object, IDialogInterfaceOnClickListener, View.IOnClickListener, Android.Support.V7.Widget.PopupMenu.IOnMenuItemClickListener
    {
        private ProgressDialog barProgressDialog;

        public Subscription Sub { get; set; }
        public Android.App.Activity Activity { get; set; }

        public void OnClick(View v)
        {
            var popupMenu = new Android.Support.V7.Widget.PopupMenu(Activity, v);
            popupMenu.MenuInflater.Inflate(Resource.Menu.popup, popupMenu.Menu);

            popupMenu.SetOnMenuItemClickListener(this);
            popupMenu.Show(); 
        }

        /// <summary>
        /// Any item chosen in the popup menu leads to the unsubscribe confirmation.
        /// </summary>
        public bool OnMenuItemClick(IMenuItem item)
        {
            ShowOptionsDialog("Confirm", "Are you sure you want to unsubscribe from " + Sub.Name + "?");
            return true;
        }

        private void ShowOptionsDialog(string title, string message)
        {

            var alert = new Android.Support.V7.App.AlertDialog.Builder(Activity, Resource.Style.DarkDialog);
            alert.SetTitle(title);
            alert.SetMessage(message);

            alert.SetPositiveButton("YES", this);
            alert.SetNegativeButton("NO", new EmptyDialogClickListener());

            alert.Create().Show();
        }

        /// <summary>
        /// Only the YES button runs the unsubscribe. Unlike the recommended-sources listener,
        /// nothing in the grid's list is changed here; the only follow-up is the REFRESHSUBS
        /// broadcast.
        /// </summary>
        public async void OnClick(IDialogInterface dialog, int which)
        {
            if (which == (int)Android.Content.DialogButtonType.Positive)
            {
                ShowProgress();
                var success = await NewsLoader.Unsubscribe(Sub.Name, Activity);
                if (success)
                {
                    AlertUser("Success", "You have successfully unsubscribe from " + Sub.Name);
                    var intentRefresh = new Android.Content.Intent("REFRESHSUBS");
                    Activity.SendBroadcast(intentRefresh);
                }
                else
                {
                    AlertUser("Failure", "Failed to unsubscribe from " + Sub.Name);
                }
                // Each confirmation creates a new dialog, so this one is dismissed.
                barProgressDialog.Dismiss();
            }
        }

        void AlertUser(string title, string message)
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(Activity, Resource.Style.DarkDialog);
            builder.SetTitle(title)
                   .SetMessage(message)
                   .SetPositiveButton("OK", new EmptyDialogClickListener())
                   .Create()
                   .Show();
        }

        void ShowProgress()
        {
            barProgressDialog = new ProgressDialog(Activity, Resource.Style.DarkDialog);
            barProgressDialog.SetCancelable(false);
            barProgressDialog.SetCanceledOnTouchOutside(false);
            barProgressDialog.SetMessage("Deleting source");
            barProgressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            barProgressDialog.Show();
        }      
    }
}
