// Stand-in for the support library's v7 Toolbar and CardView: plain groups (the device shows the activity's options menu by the toolbar).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget {

	[Register ("android/support/v7/widget/Toolbar", DoNotGenerateAcw = true)]
	public partial class Toolbar : ViewGroup {
		internal int insetLeft, insetRight;

		public Toolbar (Context context) : base (context) { }
		public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected Toolbar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public void SetContentInsetsAbsolute (int contentInsetLeft, int contentInsetRight)
		{
			insetLeft = contentInsetLeft;
			insetRight = contentInsetRight;
		}
	}

	[Register ("android/support/v7/widget/CardView", DoNotGenerateAcw = true)]
	public partial class CardView : Android.Widget.FrameLayout {
		public CardView (Context context) : base (context) { }
		public CardView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected CardView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
