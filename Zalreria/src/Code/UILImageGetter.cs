using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Nostra13.Universalimageloader.Core;

namespace Zalreria.Code
{
	// Gives Html.FromHtml an empty drawable for each <img> at once, loads the picture through the
	// image loader, then fills the drawable in and sets the TextView's text again so it redraws.
	public class UILImageGetter : Java.Lang.Object, Html.IImageGetter
	{
		TextView container;

		public UILImageGetter (TextView view, Context context)
		{
			container = view;
		}

		public Drawable GetDrawable (string source)
		{
			var drawable = new UrlDrawable ();
			ImageLoader.Instance.LoadImage (source, new UrlLoadingListener { Container = container, Drawable = drawable });
			return drawable;
		}

		class UrlDrawable : Drawable
		{
			public Bitmap Bitmap;
		}

		class UrlLoadingListener : ImageLoadingListener
		{
			public TextView Container;
			public UrlDrawable Drawable;

			public override void OnLoadingComplete (string imageUri, View view, Bitmap loadedImage)
			{
				Drawable.Bitmap = loadedImage;
				Container.TextFormatted = Container.TextFormatted;
			}
		}
	}
}
