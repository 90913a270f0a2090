// Stand-in for the support library's ItemTouchHelper: attached to a RecyclerView, it turns the device's drag of an item into moves through its callback.
using System;
using Android.Runtime;

namespace Android.Support.V7.Widget.Helper {

	[Register ("android/support/v7/widget/helper/ItemTouchHelper", DoNotGenerateAcw = true)]
	public partial class ItemTouchHelper : Java.Lang.Object {
		public const int Up = 1, Down = 2, Left = 4, Right = 8;
		public const int ActionStateIdle = 0, ActionStateSwipe = 1, ActionStateDrag = 2;

		readonly Callback callback;
		RecyclerView recyclerView;

		public ItemTouchHelper (Callback callback) { this.callback = callback; }

		public void AttachToRecyclerView (RecyclerView recyclerView)
		{
			if (this.recyclerView != null)
				this.recyclerView.TouchHelper = null;
			this.recyclerView = recyclerView;
			if (recyclerView != null)
				recyclerView.TouchHelper = this;
		}

		// Device hook: a long press on item `from`, then a drag to `to` past one neighbour at a time; each step asks the
		// callback to move the item onto the neighbour; the finger takes 100 ms to reach the next one, while the app's other work
		// goes on. False when the callback allows no such drag.
		internal bool Drag (int from, int to)
		{
			var holder = recyclerView?.FindViewHolderForAdapterPosition (from);
			int step = Math.Sign (to - from);
			int allowed = holder == null ? 0 : callback.GetMovementFlags (recyclerView, holder) >> 16 & (step > 0 ? Down | Right : Up | Left);
			if (!callback.IsLongPressDragEnabled || allowed == 0)
				return false;
			callback.OnSelectedChanged (holder, ActionStateDrag);
			while (holder.AdapterPosition != to) {
				int at = holder.AdapterPosition;
				var target = recyclerView.FindViewHolderForAdapterPosition (at + step);
				if (target == null || !callback.OnMove (recyclerView, holder, target) || holder.AdapterPosition == at)
					break;
				AndroidDevice.MainThread.RunFor (TimeSpan.FromMilliseconds (100));
			}
			callback.OnSelectedChanged (null, ActionStateIdle);
			callback.ClearView (recyclerView, holder);
			return true;
		}

		public abstract partial class Callback : Java.Lang.Object {
			// Per action state, the directions allowed: idle (either) in bits 0-7, swipe in 8-15, drag in 16-23.
			public static int MakeMovementFlags (int dragFlags, int swipeFlags) => dragFlags << 16 | swipeFlags << 8 | dragFlags | swipeFlags;

			public abstract int GetMovementFlags (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);
			public abstract bool OnMove (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
			public abstract void OnSwiped (RecyclerView.ViewHolder viewHolder, int direction);
			public virtual void OnSelectedChanged (RecyclerView.ViewHolder viewHolder, int actionState) { }
			public virtual void ClearView (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) { }
			public virtual bool IsLongPressDragEnabled => true;
			public virtual bool IsItemViewSwipeEnabled => true;
		}
	}
}
