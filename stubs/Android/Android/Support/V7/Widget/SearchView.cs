// Stand-in for the support library's v7 SearchView: a query text; setting it raises QueryTextChange.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget {

	[Register ("android/support/v7/widget/SearchView", DoNotGenerateAcw = true)]
	public partial class SearchView : ViewGroup {
		internal Android.App.SearchableInfo Searchable;

		public SearchView (Context context) : base (context) { }
		public SearchView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected SearchView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

		internal string Query = "";

		public void SetSearchableInfo (Android.App.SearchableInfo searchable) => Searchable = searchable;

		// Also the device's hook for typing into the search field (submit has no listener in the app).
		public void SetQuery (string query, bool submit)
		{
			Query = query ?? "";
			QueryTextChange?.Invoke (this, new QueryTextChangeEventArgs (Query));
		}

		protected internal override string ScreenState () => Android.Widget.TextView.Join ("search [" + Query + "]", base.ScreenState ());

		public partial class QueryTextChangeEventArgs : EventArgs {
			public QueryTextChangeEventArgs (string newText) { NewText = newText; }

			public string NewText { get; }
		}
	}
}
