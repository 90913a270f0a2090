// Stand-in for android.widget.ImageView and ImageButton: shows a drawable (a resource's name or a bitmap) and an optional colour filter.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Widget {

	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public partial class ImageView : Android.Views.View {
		ColorFilter colorFilter;

		public ImageView (Context context) : base (context) { }
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Drawable Drawable { get; private set; }

		public virtual void SetImageDrawable (Drawable drawable) => Drawable = drawable;
		/// <summary>
		/// A null bitmap leaves Drawable null in this stub, unlike Android's ImageView, which still
		/// sets a BitmapDrawable that holds no bitmap.
		/// </summary>
		public virtual void SetImageBitmap (Bitmap bm) => SetImageDrawable (bm == null ? null : new BitmapDrawable (bm));
		public virtual void SetImageResource (int resId) => SetImageDrawable (Context.Resources.GetDrawable (resId));

		public void SetColorFilter (ColorFilter cf) => colorFilter = cf;
		public void ClearColorFilter () => colorFilter = null;

		protected internal override string ScreenState ()
		{
			var state = "image " + (Drawable?.ToString () ?? "(none)");
			if (colorFilter != null && colorFilter.IsGrey)
				state += ", grey filter";
			return TextView.Join (state, base.ScreenState ());
		}
	}

	[Register ("android/widget/ImageButton", DoNotGenerateAcw = true)]
	public partial class ImageButton : ImageView {
		public ImageButton (Context context) : base (context) { }
		public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ImageButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
