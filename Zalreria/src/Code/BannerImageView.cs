/*
 * Image view that takes the full width it is offered and sets its height from the drawable's
 * aspect ratio, rounding up. For example, a 1080 px width and a 400x200 drawable give a height of
 * 540. With no drawable, or a zero intrinsic width, it measures normally.
 */
using System;

using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace Zalreria.Code {
	public class BannerImageView: ImageView {

		public BannerImageView (Context context, IAttributeSet attrs): base(context, attrs) {

		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) {

			if (Drawable != null && Drawable.IntrinsicWidth > 0) {
				int width = View.MeasureSpec.GetSize (widthMeasureSpec);
				int height = (int)System.Math.Ceiling(width * (float)Drawable.IntrinsicHeight/Drawable.IntrinsicWidth);
				SetMeasuredDimension (width, height);
			} else {
				base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			}
		}
	}
}
