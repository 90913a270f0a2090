using Android.Content;
using Android.Util;
using Android.Widget;

namespace Zalreria.Views
{
	// The image view of the full-screen image viewer (ImagePreviewLayout).
	public class ScaleImageView : ImageView
	{
		public ScaleImageView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}
}
