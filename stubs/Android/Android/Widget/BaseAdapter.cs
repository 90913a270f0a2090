// Stand-in for android.widget.BaseAdapter: an adapter whose NotifyDataSetChanged makes the views that show it ask again.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Widget {

	[Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
	public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter {
		internal event Action Changed;

		public BaseAdapter () { }
		protected BaseAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual int ViewTypeCount => 1;
		public virtual int GetItemViewType (int position) => 0;

		public void NotifyDataSetChanged () => Changed?.Invoke ();
	}
}
