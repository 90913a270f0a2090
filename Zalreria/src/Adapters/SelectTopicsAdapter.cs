/*
 * Fills a topic-picker grid from a fixed list of eleven topic names, each shown in capitals over
 * its own drawable loaded with Picasso. The checked state of each cell is read from the parent
 * GridView's own choice tracking: checked cells show full colour and the rest get a grayscale
 * filter. Callers get the selected topic back by position, since GetItem returns only the index.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Linq;
using Com.Squareup.Picasso;

namespace Zalreria.Adapters
{
    public class SelectTopicsAdapter : BaseAdapter
    {

        /// <summary>
        /// The array order is the grid order. Each name must also match a case in SetImage, or its
        /// cell gets no image.
        /// </summary>
        readonly string[] topics = { "News", "Business", "Tech", "Auto", "Science", "Entertainment", "Photo & Design", "Sports",
        "Life", "Food & Drink", "Travel"};

        Context context;

        public SelectTopicsAdapter(Android.App.Activity activity)
        {
            this.context = activity;
        }

        public override int Count
        {
            get { return topics.Count(); }
        }

        /// <summary>
        /// Returns the boxed position rather than the topic name, so callers map positions back to
        /// topics themselves.
        /// </summary>
        public override Object GetItem(int position)
        {
            return new Java.Lang.Integer(position);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                var inflater = (LayoutInflater)this.context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.select_topic_layout, null);
            }

            var textView = (TextView)convertView.FindViewById(Resource.Id.txtTopic);
            var imageView = (ImageView)convertView.FindViewById(Resource.Id.imgSelectTopic);
            var topic = this.topics[position];

            textView.Text = topic.ToUpper();
            SetImage(imageView, topic);

            // Assumes the parent is a GridView. Selection is not stored here; the grid's
            // checked-item state decides colour or grayscale on every bind.
            var gridView = parent as GridView;
            if (gridView.IsItemChecked(position))
            {
                // The filter is cleared explicitly because a recycled view may still carry the
                // grayscale filter from another cell.
                imageView.ClearColorFilter();
            }
            else
            {
                SetMonochrome(imageView);
            }

            return convertView;
        }

        private void SetImage(ImageView imageView, string topic)
        {
            // There is no default case, so a topic without a case leaves whatever image the
            // recycled view already had. Fit() scales each drawable to the ImageView's measured
            // size.
            switch (topic)
            {
                case "News":
                    Picasso.With(this.context).Load(Resource.Drawable.topicNews).Fit().Into(imageView);
                    break;
                case "Business":
                    Picasso.With(this.context).Load(Resource.Drawable.topicBusiness).Fit().Into(imageView);
                    break;
                case "Tech":
                    Picasso.With(this.context).Load(Resource.Drawable.topicTech).Fit().Into(imageView);
                    break;
                case "Science":
                    Picasso.With(this.context).Load(Resource.Drawable.topicScience).Fit().Into(imageView);
                    break;
                case "Sports":
                    Picasso.With(this.context).Load(Resource.Drawable.topicSports).Fit().Into(imageView);
                    break;
                case "Auto":
                    Picasso.With(this.context).Load(Resource.Drawable.topicAuto).Fit().Into(imageView);
                    break;
                case "Entertainment":
                    Picasso.With(this.context).Load(Resource.Drawable.topicEntertainment).Fit().Into(imageView);
                    break;
                case "Photo & Design":
                    Picasso.With(this.context).Load(Resource.Drawable.topicPhoto).Fit().Into(imageView);
                    break;
                case "Food & Drink":
                    Picasso.With(this.context).Load(Resource.Drawable.topicFood).Fit().Into(imageView);
                    break;
                case "Life":
                    Picasso.With(this.context).Load(Resource.Drawable.topicLife).Fit().Into(imageView);
                    break;
                case "Travel":
                    Picasso.With(this.context).Load(Resource.Drawable.topicTravel).Fit().Into(imageView);
                    break;
            }
        }

        /// <summary>
        /// Each output colour channel becomes 0.33·(R+G+B) + brightness, and alpha is passed
        /// through. For example, a pixel (200, 100, 0) becomes 0.33·300 + 10 = 109 in every
        /// channel, giving a slightly lightened gray.
        /// </summary>
        private void SetMonochrome(ImageView iv)
        {
            var brightness = 10f;
            var GrayscaleColorMatrix = new float[] {  0.33f, 0.33f, 0.33f, 0, brightness, 
                                                          0.33f, 0.33f, 0.33f, 0, brightness, 
                                                          0.33f, 0.33f, 0.33f, 0, brightness, 
                                                          0, 0, 0, 1, 0 };

            ColorFilter filter = new ColorMatrixColorFilter(GrayscaleColorMatrix);
            iv.SetColorFilter(filter);
        }
    }
}
