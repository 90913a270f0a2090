// Stand-in for the support library's ViewPager: creates the current page and OffscreenPageLimit pages on each side (fragment pages through the fragment manager), tells its listeners when the page changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View {

	[Register ("android/support/v4/view/ViewPager", DoNotGenerateAcw = true)]
	public partial class ViewPager : ViewGroup {
		readonly SortedDictionary<int, Android.Views.View> pages = new SortedDictionary<int, Android.Views.View> ();
		readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener> ();
		PagerAdapter adapter;
		int current, limit = 1;
		bool populatePosted;

		public ViewPager (Context context) : base (context) { }
		public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public PagerAdapter Adapter {
			get => adapter;
			set {
				if (adapter != null)
					adapter.Changed -= PostPopulate;
				adapter = value;
				if (adapter != null)
					adapter.Changed += PostPopulate;
				pages.Clear ();
				RemoveAllViews ();
				current = 0;
				PostPopulate ();
			}
		}

		public int OffscreenPageLimit {
			get => limit;
			set { limit = Math.Max (1, value); PostPopulate (); }
		}

		public int CurrentItem {
			get => current;
			set => SetCurrentItem (value, true);
		}

		public void SetCurrentItem (int item, bool smoothScroll)
		{
			if (adapter != null)
				item = Math.Max (0, Math.Min (item, adapter.Count - 1));
			if (item == current)
				return;
			current = item;
			Populate ();
			// smoothScroll is ignored: the change is instant, and listeners get one scroll at
			// offset zero, the selection and the idle state, never dragging or settling.
			foreach (var l in listeners.ToList ()) {
				l.OnPageScrolled (item, 0, 0);
				l.OnPageSelected (item);
				l.OnPageScrollStateChanged (0);
			}
		}

		public void AddOnPageChangeListener (IOnPageChangeListener listener) => listeners.Add (listener);

		// The page on screen (the others are kept as children, off screen).
		internal Android.Views.View CurrentPage => pages.TryGetValue (current, out var page) ? page : null;

		void PostPopulate ()
		{
			if (populatePosted)
				return;
			populatePosted = true;
			AndroidDevice.MainThread.Post (Populate);
		}

		// Creates the pages from current - limit to current + limit that do not exist yet.
		void Populate ()
		{
			populatePosted = false;
			if (adapter == null)
				return;
			int count = adapter.Count;
			foreach (var gone in pages.Keys.Where (p => p >= count).ToList ())
				pages.Remove (gone);
			for (int position = Math.Max (0, current - limit); position <= Math.Min (count - 1, current + limit); position++)
				if (!pages.ContainsKey (position) && adapter is FragmentStatePagerAdapter fragments)
					pages [position] = fragments.ShowPage (this, position);
			RemoveAllViews ();
			foreach (var page in pages.Values)
				if (page != null)
					AddView (page);
		}

		public partial interface IOnPageChangeListener : IJavaObject {
			void OnPageScrollStateChanged (int state);
			void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels);
			void OnPageSelected (int position);
		}
	}
}
