// Stand-in for the support library's v7 RecyclerView: a view holder per adapter item, created and bound by the adapter, moved as the adapter says.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget {

	[Register ("android/support/v7/widget/RecyclerView", DoNotGenerateAcw = true)]
	public partial class RecyclerView : ViewGroup {
		readonly List<ViewHolder> holders = new List<ViewHolder> ();
		Adapter adapter;
		LayoutManager layout;
		bool populatePosted;

		public RecyclerView (Context context) : base (context) { }
		public RecyclerView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected RecyclerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public void SetAdapter (Adapter adapter)
		{
			if (this.adapter != null)
				this.adapter.views.Remove (this);
			this.adapter = adapter;
			adapter?.views.Add (this);
			foreach (var holder in holders)
				holder.Position = -1;
			holders.Clear ();
			RemoveAllViews ();
			PostPopulate ();
		}

		/// <summary>
		/// The layout manager is only stored and never used to place items, whereas RecyclerView
		/// lays nothing out without one.
		/// </summary>
		public void SetLayoutManager (LayoutManager layout) => this.layout = layout;

		public ViewHolder FindViewHolderForAdapterPosition (int position) => position >= 0 && position < holders.Count ? holders [position] : null;

		void PostPopulate ()
		{
			if (populatePosted)
				return;
			populatePosted = true;
			AndroidDevice.MainThread.Post (Populate);
		}

		// Lays the new adapter's items out: a holder created and bound for each.
		void Populate ()
		{
			populatePosted = false;
			if (adapter == null || holders.Count > 0)
				return;
			for (int position = 0; position < adapter.ItemCount; position++) {
				// Every item gets its own holder at once with viewType 0, unlike RecyclerView,
				// which asks for item view types and binds only the items it shows.
				var holder = adapter.OnCreateViewHolder (this, 0);
				holder.Position = position;
				holders.Add (holder);
				adapter.OnBindViewHolder (holder, position);
			}
			Arrange ();
		}

		void Arrange ()
		{
			RemoveAllViews ();
			for (int i = 0; i < holders.Count; i++) {
				holders [i].Position = i;
				AddView (holders [i].ItemView);
			}
		}

		void Moved (int from, int to)
		{
			var holder = holders [from];
			holders.RemoveAt (from);
			holders.Insert (to, holder);
			Arrange ();
		}

		public abstract partial class Adapter : Java.Lang.Object {
			internal readonly List<RecyclerView> views = new List<RecyclerView> ();

			public abstract int ItemCount { get; }
			public virtual long GetItemId (int position) => -1;
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder (ViewHolder holder, int position);

			public void NotifyItemMoved (int fromPosition, int toPosition) => views.ForEach (v => v.Moved (fromPosition, toPosition));
		}

		public abstract partial class ViewHolder : Java.Lang.Object {
			internal int Position = -1;

			protected ViewHolder (Android.Views.View itemView) { ItemView = itemView; }

			public Android.Views.View ItemView { get; }
			public int AdapterPosition => Position;
		}

		public abstract partial class LayoutManager : Java.Lang.Object {
		}
	}

	public partial class LinearLayoutManager : RecyclerView.LayoutManager {
		public LinearLayoutManager (Context context) { }
	}

	public partial class GridLayoutManager : LinearLayoutManager {
		internal readonly int SpanCount;

		public GridLayoutManager (Context context, int spanCount) : base (context) { SpanCount = spanCount; }
	}
}
