// Stand-in for android.widget.AbsListView: keeps an item view per adapter item (recycling old ones as convertView), the checked items and the scroll position (shown on screen).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget {

	[Register ("android/widget/AbsListView", DoNotGenerateAcw = true)]
	public abstract partial class AbsListView : AdapterView {
		IListAdapter adapter;
		readonly List<(int type, View view)> items = new List<(int, View)> ();
		readonly SparseBooleanArray checkedItems = new SparseBooleanArray ();
		bool populatePosted;

		protected AbsListView (Context context) : base (context) { }
		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AbsListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual IListAdapter Adapter {
			get => adapter;
			set {
				if (adapter is BaseAdapter old)
					old.Changed -= PostPopulate;
				adapter = value;
				// Only a BaseAdapter's changes are followed here; Android registers a data set
				// observer with any adapter.
				if (adapter is BaseAdapter added)
					added.Changed += PostPopulate;
				checkedItems.Clear ();
				PostPopulate ();
			}
		}

		public Drawable Selector { get; set; }
		public ChoiceMode ChoiceMode { get; set; }
		internal int FirstVisiblePosition;

		public SparseBooleanArray CheckedItemPositions => ChoiceMode == ChoiceMode.None ? null : checkedItems;
		public bool IsItemChecked (int position) => checkedItems.Get (position);
		internal void SetItemChecked (int position, bool value) => checkedItems.Put (position, value);

		internal override void ItemTapped (int position)
		{
			if (ChoiceMode == ChoiceMode.Multiple)
				SetItemChecked (position, !IsItemChecked (position));
		}

		public void SmoothScrollToPosition (int position) => FirstVisiblePosition = position;

		protected internal override string ScreenState () => FirstVisiblePosition > 0 ? TextView.Join ("scrolled to item " + FirstVisiblePosition, base.ScreenState ()) : base.ScreenState ();

		public IParcelable OnSaveInstanceState () => new ListState { Position = FirstVisiblePosition };

		public void OnRestoreInstanceState (IParcelable state)
		{
			if (state is ListState saved)
				FirstVisiblePosition = saved.Position;
		}

		// The adapter changed: lay the items out again on the main thread, as the next layout pass would.
		void PostPopulate ()
		{
			if (populatePosted)
				return;
			populatePosted = true;
			AndroidDevice.MainThread.Post (Populate);
		}

		void Populate ()
		{
			populatePosted = false;
			var scrap = new Dictionary<int, Queue<View>> ();
			foreach (var (type, view) in items) {
				if (!scrap.TryGetValue (type, out var views))
					scrap [type] = views = new Queue<View> ();
				views.Enqueue (view);
			}
			RemoveAllViews ();
			items.Clear ();
			if (adapter == null)
				return;
			int count = adapter.Count;
			for (int position = 0; position < count; position++) {
				int type = adapter.GetItemViewType (position);
				View convertView = scrap.TryGetValue (type, out var views) && views.Count > 0 ? views.Dequeue () : null;
				// GetView runs for every item, not only those on screen as in Android.
				var view = adapter.GetView (position, convertView, this);
				items.Add ((type, view));
				AddView (view);
			}
		}

		sealed class ListState : Java.Lang.Object, IParcelable {
			internal int Position;
		}
	}

	public enum ChoiceMode { None = 0, Multiple = 2 }
}
