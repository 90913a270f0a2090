// Stand-in for android.widget.AdapterView: a view whose children are the items of an adapter; a tap on one raises ItemClick.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget {

	[Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
	public abstract partial class AdapterView : ViewGroup {
		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected AdapterView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		/// <summary>
		/// Android's AdapterView also plays a click sound and sends an accessibility event here;
		/// this stub does neither and only runs ItemTapped, then the ItemClick handlers.
		/// </summary>
		public bool PerformItemClick (View view, int position, long id)
		{
			ItemTapped (position);
			if (ItemClick == null)
				return false;
			ItemClick (this, new ItemClickEventArgs (this, view, position, id));
			return true;
		}

		internal virtual void ItemTapped (int position) { }

		public partial class ItemClickEventArgs : EventArgs {
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}
}
