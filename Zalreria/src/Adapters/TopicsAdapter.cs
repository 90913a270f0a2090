/*
 * Binds an array of topic names to list rows. GetView reuses or inflates a row, shows the name in
 * upper case, and passes the original name to SetImage. SetImage matches that name against fixed
 * strings and has Picasso load the matching drawable, scaled, into the row's image view. Item IDs
 * are simply the row positions.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Zalreria.Adapters
{
	public class TopicsAdapter : BaseAdapter
	{
		/// <summary>
		/// Topic names in display order. Positions index straight into this array, and SetImage
		/// matches these exact, case-sensitive strings.
		/// </summary>
		string[] topics;
		private Context context;

		public TopicsAdapter( Activity activity,string[] topics)
			: base()
		{
			// The activity is kept as a Context for the inflater service and for Picasso.
			context=activity;
			this.topics = topics;
		}

		public override int Count {
			// Equals the array length; a null array throws here.
			get { return topics.Count(); }
		}

		public override Java.Lang.Object GetItem (int position)
		{
			return topics [position];
		}


		public override long GetItemId (int position)
		{
			return position;
		}
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			// A recycled row is reused as is; only when none is offered is a new row inflated,
			// with no parent.
			if (convertView==null)
			    convertView=((LayoutInflater)context.GetSystemService (Context.LayoutInflaterService)).Inflate(Resource.Layout.LayoutItemAllTopic,null);

			var lblTopicName=convertView.FindViewById<TextView> (Resource.Id.lblTopicName);
			var imageView=convertView.FindViewById<ImageView> (Resource.Id.imageView1);

			var topicName = topics [position];

			// Upper case is for display only; the original name drives the image match, e.g. "Food
			// & Drink" shows as "FOOD & DRINK".
			lblTopicName.Text = topicName.ToUpper ();
			SetImage (imageView, topicName);
			return  convertView;
		}

		private void SetImage(ImageView imageView, string topic)
		{
			// A name matching no case makes no Picasso call, so a recycled row keeps whatever
			// image it already showed.
			switch (topic) {
			case "News":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_1).Fit ().CenterCrop ().Into (imageView);
				break;
			case "Business":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_2).Fit ().CenterCrop ().Into (imageView);
				break;
			case "Tech":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_3).Fit ().CenterCrop ().Into (imageView);
				break;
			case "Science":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_4).Fit ().CenterCrop ().Into (imageView);
				break;
			case "Sports":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_5).Fit ().CenterCrop ().Into (imageView);
				break;
			case "Auto":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_6).Fit ().CenterCrop ().Into (imageView);
				break;
			case "Entertainment":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_7).Fit ().CenterCrop ().Into (imageView);
				break;
			case "Photo & Design":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_8).Fit ().CenterCrop ().Into (imageView);
				break;
			case "Food & Drink":
				// From here on, Fit is used without CenterCrop, so the image is scaled to the
				// view's size but not cropped.
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_9).Fit ().Into (imageView);
				break;
			case "Life":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_10).Fit ().Into (imageView);
				break;
			case "Travel":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.boot_text_11).Fit ().Into (imageView);
				break;
			case "Undetermined":
				Com.Squareup.Picasso.Picasso.With (context).Load (Resource.Drawable.others).Fit ().Into (imageView);
				break;
			}
		}
	}
}
