using Android.Graphics;
using Android.Views;
using Com.Nostra13.Universalimageloader.Core.Assist;
using Com.Nostra13.Universalimageloader.Core.Listener;

namespace Zalreria.Code
{
	// The adapters' listener: the loader itself sets the image (or leaves the stub on a failure),
	// so nothing is left to do here; a subclass overrides what it needs.
	public class ImageLoadingListener : Java.Lang.Object, IImageLoadingListener
	{
		public virtual void OnLoadingStarted (string imageUri, View view)
		{
		}

		public virtual void OnLoadingFailed (string imageUri, View view, FailReason failReason)
		{
		}

		public virtual void OnLoadingComplete (string imageUri, View view, Bitmap loadedImage)
		{
		}

		public virtual void OnLoadingCancelled (string imageUri, View view)
		{
		}
	}
}
