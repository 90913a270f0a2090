using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using XamarinItemTouchHelper;
using Zalreria.Adapters;
using Zalreria.Data;

namespace Zalreria.Fragments
{
	// The SOURCES page of MainActivity: the user's sources in their sorted order. A drag reorders
	// them (SubsGridAdapter saves each move); the page reloads on the "REFRESHSUBS" broadcast.
	public class SourcesFragment : Android.Support.V4.App.Fragment
	{
		RecyclerView subsGrid;
		ItemTouchHelper itemTouchHelper;
		RefreshReceiver refreshReceiver;

		class RefreshReceiver : BroadcastReceiver
		{
			public SourcesFragment Frag{ get; set; }

			public override void OnReceive (Context context, Intent intent)
			{
				Frag.LoadSources ();
			}
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			refreshReceiver = new RefreshReceiver { Frag = this };
			var intentFilter = new IntentFilter ();
			intentFilter.AddAction ("REFRESHSUBS");
			Activity.RegisterReceiver (refreshReceiver, intentFilter);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate (Resource.Layout.subs_grid_layout, container, false);
			subsGrid = view.FindViewById<RecyclerView> (Resource.Id.subsGrid);
			subsGrid.SetLayoutManager (new GridLayoutManager (Activity, Resources.GetInteger (Resource.Integer.subs_per_row)));
			LoadSources ();
			return view;
		}

		async void LoadSources ()
		{
			var adapter = new SubsGridAdapter (await Repository.GetNewsSources ());
			subsGrid.SetAdapter (adapter);

			// The callback holds the adapter, so each new adapter gets a new helper.
			if (itemTouchHelper != null)
				itemTouchHelper.AttachToRecyclerView (null);
			itemTouchHelper = new ItemTouchHelper (new SimpleItemTouchHelperCallback (adapter));
			itemTouchHelper.AttachToRecyclerView (subsGrid);
		}

		public override void OnDestroy ()
		{
			base.OnDestroy ();
			Activity.UnregisterReceiver (refreshReceiver);
		}
	}
}
