/*
 * Checks that SimpleItemTouchHelperCallback, attached through an ItemTouchHelper to a
 * RecyclerView, turns a drag into calls on the IItemTouchHelper adapter and holder interfaces.
 * Holder and Items share one Calls list, so selecting, moving and clearing come out as a single
 * ordered trace.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using AndroidDevice;
using XamarinItemTouchHelper;
using Xunit;

namespace Zalreria.Tests.Libraries {

	public class ItemTouchHelperTests {
		class Holder : RecyclerView.ViewHolder, IItemTouchHelperViewHolder {
			public readonly List<string> Calls;
			/// <summary>
			/// Takes the adapter's list so that its calls mix in order with the adapter's.
			/// </summary>
			public Holder (List<string> calls) : base (new TextView ((Context) null)) { Calls = calls; }
			public void OnItemSelected () => Calls.Add ("selected");
			public void OnItemClear () => Calls.Add ("clear");
		}

		class Items : RecyclerView.Adapter, IItemTouchHelperAdapter {
			public readonly List<string> Names = new List<string> { "a", "b", "c", "d" };
			public readonly List<string> Calls = new List<string> ();
			public override int ItemCount => Names.Count;
			public override RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType) => new Holder (Calls);
			public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position) => ((TextView) holder.ItemView).Text = Names [position];
			public void OnItemDismiss (int position) => Calls.Add ("dismiss " + position);

			/// <summary>
			/// Moves the name with remove-then-insert, for example from 0 to 1 on a,b,c,d gives
			/// b,a,c,d. It then notifies the adapter of the move and returns true to accept it.
			/// </summary>
			public bool OnItemMove (int from, int to)
			{
				Calls.Add ($"move {from} {to}");
				var name = Names [from];
				Names.RemoveAt (from);
				Names.Insert (to, name);
				NotifyItemMoved (from, to);
				return true;
			}
		}

		[Fact]
		public void TheCallbackTurnsADragIntoOnItemMoveCallsOneStepAtATime ()
		{
			var items = new Items ();
			var recycler = new RecyclerView ((Context) null);
			var helper = new ItemTouchHelper (new SimpleItemTouchHelperCallback (items));
			MainThread.Send (() => {
				recycler.SetAdapter (items);
				helper.AttachToRecyclerView (recycler);
			});
			// Runs the main thread until idle so the recycler has laid out its items before the
			// drag.
			Assert.True (MainThread.RunUntilIdle (TimeSpan.FromSeconds (5)));
			// The device's "drag <id> 0 2".
			MainThread.Send (() => typeof (ItemTouchHelper).GetMethod ("Drag", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (helper, new object [] { 0, 2 }));
			// The two-row drag arrives as two one-step moves between select and clear. a,b,c,d
			// becomes b,a,c,d and then b,c,a,d.
			Assert.Equal (new [] { "selected", "move 0 1", "move 1 2", "clear" }, items.Calls);
			Assert.Equal (new [] { "b", "c", "a", "d" }, items.Names);
		}
	}
}
