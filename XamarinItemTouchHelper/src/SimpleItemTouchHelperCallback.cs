using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;

namespace XamarinItemTouchHelper
{
    // Drag-to-reorder for a RecyclerView whose adapter is an IItemTouchHelperAdapter: a long press picks an item up,
    // it moves in all four directions (a grid) and each step past a neighbour is one OnItemMove; there is no swipe.
    public class SimpleItemTouchHelperCallback : ItemTouchHelper.Callback
    {
        private readonly IItemTouchHelperAdapter adapter;

        public SimpleItemTouchHelperCallback(IItemTouchHelperAdapter adapter)
        {
            this.adapter = adapter;
        }

        public override bool IsLongPressDragEnabled => true;

        public override bool IsItemViewSwipeEnabled => false;

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            const int dragFlags = ItemTouchHelper.Up | ItemTouchHelper.Down | ItemTouchHelper.Left | ItemTouchHelper.Right;
            return MakeMovementFlags(dragFlags, 0);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder source, RecyclerView.ViewHolder target)
        {
            return adapter.OnItemMove(source.AdapterPosition, target.AdapterPosition);
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            adapter.OnItemDismiss(viewHolder.AdapterPosition);
        }

        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
        {
            if (actionState != ItemTouchHelper.ActionStateIdle)
                (viewHolder as IItemTouchHelperViewHolder)?.OnItemSelected();
            base.OnSelectedChanged(viewHolder, actionState);
        }

        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            base.ClearView(recyclerView, viewHolder);
            (viewHolder as IItemTouchHelperViewHolder)?.OnItemClear();
        }
    }
}
