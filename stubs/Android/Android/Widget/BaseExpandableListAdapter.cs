// Stand-in for android.widget.BaseExpandableListAdapter: groups of children; the app's subclass supplies every member.
using Android.Views;

namespace Android.Widget {

	public abstract partial class BaseExpandableListAdapter : Java.Lang.Object {
		public abstract Java.Lang.Object GetChild (int groupPosition, int childPosition);
		public abstract long GetChildId (int groupPosition, int childPosition);
		public abstract View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		public abstract int GetChildrenCount (int groupPosition);
		public abstract Java.Lang.Object GetGroup (int groupPosition);
		public abstract long GetGroupId (int groupPosition);
		public abstract View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		public abstract bool IsChildSelectable (int groupPosition, int childPosition);
		public abstract int GroupCount { get; }
		public abstract bool HasStableIds { get; }
	}
}
