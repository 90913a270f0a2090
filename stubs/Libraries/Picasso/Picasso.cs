// Stand-in for Picasso (Com.Squareup.Picasso): loads a drawable resource into an ImageView.
using Android.Content;
using Android.Widget;

namespace Com.Squareup.Picasso {

	public partial class Picasso : Java.Lang.Object {
		static Picasso singleton;

		Picasso () { }

		public static Picasso With (Context context) => singleton ??= new Picasso ();

		public RequestCreator Load (int resourceId) => new RequestCreator (resourceId);
	}

	public partial class RequestCreator : Java.Lang.Object {
		readonly int resourceId;
		bool fit, centerCrop;

		internal RequestCreator (int resourceId) { this.resourceId = resourceId; }

		public RequestCreator Fit ()
		{
			fit = true;
			return this;
		}

		public RequestCreator CenterCrop ()
		{
			centerCrop = true;
			return this;
		}

		/// <summary>
		/// Sets it at once, ignoring fit and crop; Picasso scales to the view.
		/// </summary>
		public void Into (ImageView target) => target.SetImageResource (resourceId);
	}
}
