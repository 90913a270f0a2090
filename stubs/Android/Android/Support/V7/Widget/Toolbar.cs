// Stand-in for the support library's v7 Toolbar: a plain group (the device shows the activity's options menu).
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
}
