// Stand-in for android.widget.ListAdapter (with Adapter's members): what a list or grid asks for its items.
using Android.Runtime;
using Android.Views;

namespace Android.Widget {

	[Register ("android/widget/ListAdapter", "", "")]
	public partial interface IListAdapter : IJavaObject {
		/// <summary>
		/// Connectors are empty here; Mono.Android's binding names each member's invoker handler.
		/// </summary>
		int Count { [Register ("getCount", "()I", "")] get; }

		[Register ("getItem", "(I)Ljava/lang/Object;", "")]
		Java.Lang.Object GetItem (int position);

		[Register ("getItemId", "(I)J", "")]
		long GetItemId (int position);

		[Register ("getView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "")]
		View GetView (int position, View convertView, ViewGroup parent);

		int ViewTypeCount { [Register ("getViewTypeCount", "()I", "")] get; }

		[Register ("getItemViewType", "(I)I", "")]
		int GetItemViewType (int position);
	}
}
