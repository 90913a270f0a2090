// Stand-in for an activity's fragment manager state: added fragments moved through their lifecycle with the activity, saved and restored.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;

namespace AndroidDevice {

	sealed class FragmentStore {
		const string Key = "android:fragments";
		readonly Activity activity;
		internal readonly List<FragmentBase> Added = new List<FragmentBase> ();
		readonly List<SavedFragment> restored = new List<SavedFragment> ();
		readonly List<Action> pending = new List<Action> ();
		int state;   // 0 activity being created, 1 activity created and started, 2 resumed

		internal FragmentStore (Activity activity) { this.activity = activity; }

		// A transaction's operations run later on the main thread (at once when the activity starts), as Android commits them.
		internal void Commit (List<Action> ops)
		{
			lock (pending)
				pending.AddRange (ops);
			MainThread.Post (RunPending);
		}

		void RunPending ()
		{
			if (state == 0 || activity.Destroyed)
				return;
			Action [] ops;
			lock (pending) {
				ops = pending.ToArray ();
				pending.Clear ();
			}
			foreach (var op in ops)
				op ();
		}

		internal void Replace (int containerId, FragmentBase f)
		{
			foreach (var old in Added.Where (x => x.ContainerId == containerId && containerId != 0).ToList ())
				Remove (old);
			Add (f, containerId, null, false);
		}

		internal void Add (FragmentBase f, int containerId, ViewGroup container, bool page)
		{
			f.Host = activity;
			f.Removed = false;
			f.ContainerId = containerId;
			f.Container = container;
			f.Page = page;
			Added.Add (f);
			f.OnAttach (activity);
			if (!f.Created) {
				f.Created = true;
				f.OnCreate (f.Saved);
			}
			MoveUp (f, page);
		}

		internal void Remove (FragmentBase f)
		{
			f.IsResumed = false;
			f.OnDestroy ();
			f.Removed = true;
			Added.Remove (f);
			Detach (f);
			f.Host = null;
		}

		static void Detach (FragmentBase f)
		{
			if (f.View?.Parent is ViewGroup parent) {
				parent.children.Remove (f.View);
				f.View.Parent = null;
			}
			f.View = null;
			f.ViewMade = f.ActivityMade = false;
		}

		// A pager's page: the fragment the adapter gives, added to this activity if it is not yet, and its view.
		internal View ShowPage (FragmentBase f, ViewGroup container, int position)
		{
			f.PagePosition = position;
			if (!Added.Contains (f))
				Add (f, container.Id, container, true);
			else
				MoveUp (f, true);
			return f.View;
		}

		void MoveUp (FragmentBase f, bool makeView)
		{
			if ((state >= 1 || makeView) && !f.ViewMade) {
				f.ViewMade = true;
				if (f.Container == null && f.ContainerId != 0)
					f.Container = activity.FindViewById (f.ContainerId) as ViewGroup;
				f.View = f.OnCreateView (new LayoutInflater (activity), f.Container, f.Saved);
				if (f.View != null) {
					if (!f.Page)
						f.Container?.AddView (f.View);
					f.OnViewCreated (f.View, f.Saved);
				}
			}
			if (state >= 1 && f.ViewMade && !f.ActivityMade) {
				f.ActivityMade = true;
				f.OnActivityCreated (f.Saved);
				f.ViewReady ();
			}
			if (state >= 2 && !f.IsResumed && f.ActivityMade) {
				f.IsResumed = true;
				f.OnResume ();
			}
		}

		internal void MoveTo (int newState)
		{
			state = newState;
			if (state >= 1)
				RunPending ();
			foreach (var f in Added.ToList ()) {
				if (state < 2)
					f.IsResumed = false;
				MoveUp (f, false);
			}
		}

		internal void Destroy (bool configChange)
		{
			state = 0;
			foreach (var f in Added.ToList ()) {
				if (configChange && f.RetainInstance) {
					Detach (f);
					f.Host = null;
				} else {
					f.OnDestroy ();
					f.Removed = true;
					f.Host = null;
				}
				if (f is DialogFragment d)
					d.Hide ();
			}
		}

		sealed class SavedFragment {
			internal FragmentBase Fragment, Instance;
			internal Bundle State;
		}

		internal void Save (Bundle outState)
		{
			var list = new List<SavedFragment> ();
			foreach (var f in Added) {
				var b = new Bundle ();
				f.OnSaveInstanceState (b);
				list.Add (new SavedFragment { Fragment = f, State = b });
			}
			outState.Map [Key] = list;
		}

		// Recreated after a configuration change: the fragments that had a container (or were dialogs) are added again;
		// a pager's pages wait for their adapter or GetFragment.
		internal void Restore (Bundle savedState)
		{
			if (savedState == null || !savedState.Map.TryGetValue (Key, out var o))
				return;
			restored.AddRange ((List<SavedFragment>) o);
			foreach (var s in restored.Where (s => !s.Fragment.Page))
				Add (Revive (s), s.Fragment.ContainerId, null, false);
		}

		// A saved fragment back: a retained one as it is, another as a new instance with its arguments and saved state.
		static FragmentBase Revive (SavedFragment s)
		{
			if (s.Instance != null)
				return s.Instance;
			var old = s.Fragment;
			var f = old.RetainInstance ? old : (FragmentBase) Activator.CreateInstance (old.GetType ());
			if (f != old)
				f.Arguments = old.Arguments;
			f.Saved = s.State;
			return s.Instance = f;
		}

		internal FragmentBase RestoredPage (int containerId, int position) => restored.FirstOrDefault (s => s.Fragment.Page && s.Fragment.ContainerId == containerId && s.Fragment.PagePosition == position) is SavedFragment s ? Revive (s) : null;

		internal void PutFragment (Bundle bundle, string key, FragmentBase f) => bundle.Map [key] = Added.IndexOf (f);

		internal FragmentBase GetFragment (Bundle bundle, string key) => bundle.Map.TryGetValue (key, out var i) && (int) i >= 0 && (int) i < restored.Count ? Revive (restored [(int) i]) : null;

		internal FragmentBase FindById (int id) => Added.LastOrDefault (f => f.ContainerId == id);
	}
}
