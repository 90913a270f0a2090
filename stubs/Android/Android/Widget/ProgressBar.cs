// Stand-in for android.widget.ProgressBar: a progress value, shown as a number.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget {

	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public partial class ProgressBar : Android.Views.View {
		public ProgressBar (Context context) : base (context) { }
		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// Kept as set; Android clamps it to the bar's range.
		/// </summary>
		public int Progress { get; set; }

		protected internal override string ScreenState () => "progress " + Progress + "%";
	}
}
