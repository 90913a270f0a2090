// Stand-in for android.widget.FrameLayout: a group whose children get FrameLayout.LayoutParams.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget {

	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public partial class FrameLayout : ViewGroup {
		public FrameLayout (Context context) : base (context) { }
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		internal override ViewGroup.LayoutParams NewLayoutParams (int width, int height) => new LayoutParams (width, height);

		public new partial class LayoutParams : MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) { }
		}
	}
}
