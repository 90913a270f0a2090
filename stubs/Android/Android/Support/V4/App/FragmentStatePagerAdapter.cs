// Stand-in for the support library's FragmentStatePagerAdapter: a pager adapter whose pages are fragments added through the fragment manager.
using Android.Views;

namespace Android.Support.V4.App {

	public abstract partial class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter {
		readonly FragmentManager manager;

		protected FragmentStatePagerAdapter (FragmentManager fm) { manager = fm; }

		public abstract Fragment GetItem (int position);

		// The pager asks for page n: the adapter's fragment (after a configuration change, the one saved at n, as restoreState
		// gives it back), attached to the activity, and its view.
		internal Android.Views.View ShowPage (ViewGroup container, int position) => manager.Store.ShowPage (manager.Store.RestoredPage (container.Id, position) ?? GetItem (position), container, position);
	}
}
