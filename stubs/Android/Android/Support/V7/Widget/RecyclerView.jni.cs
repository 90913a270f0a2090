// Stand-in for the v7 RecyclerView, the part ItemTouchHelper adds: the helper attached to it, through which the device drags items.
namespace Android.Support.V7.Widget {

	public partial class RecyclerView {
		internal Helper.ItemTouchHelper TouchHelper;
	}
}
