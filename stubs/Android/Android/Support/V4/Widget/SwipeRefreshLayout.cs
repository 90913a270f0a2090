// Stand-in for the support library's SwipeRefreshLayout: a pull sets Refreshing and tells the refresh listener.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget {

	[Register ("android/support/v4/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
	public partial class SwipeRefreshLayout : ViewGroup {
		IOnRefreshListener listener;
		internal int [] colorScheme;
		internal int progressStart, progressEnd;

		public SwipeRefreshLayout (Context context) : base (context) { }
		public SwipeRefreshLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected SwipeRefreshLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public bool Refreshing { get; set; }

		public void SetOnRefreshListener (IOnRefreshListener listener) => this.listener = listener;
		public void SetColorScheme (params int [] colors) => colorScheme = colors;
		public void SetProgressViewOffset (bool scale, int start, int end) { progressStart = start; progressEnd = end; }

		// Device hook: the user pulls the content down (ignored while disabled or already refreshing).
		internal bool Pull ()
		{
			if (!Enabled || Refreshing)
				return false;
			Refreshing = true;
			listener?.OnRefresh ();
			return true;
		}

		protected internal override string ScreenState () => Refreshing ? "refreshing" : base.ScreenState ();

		public partial interface IOnRefreshListener : IJavaObject {
			void OnRefresh ();
		}
	}
}
