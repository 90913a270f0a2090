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
		readonly List<FragmentBase> restored = new List<FragmentBase> ();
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
			if (f.IsResumed) {
				f.IsResumed = false;
				f.OnPause ();
			}
			f.OnDestroy ();
			f.Removed = true;
			Added.Remove (f);
			Detach (f);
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
		internal View ShowPage (FragmentBase f, ViewGroup container)
		{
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
				if (state < 2 && f.IsResumed) {
					f.IsResumed = false;
					f.OnPause ();
				}
				MoveUp (f, false);
			}
		}

		internal void Destroy (bool configChange)
		{
			state = 0;
			foreach (var f in Added.ToList ()) {
				if (configChange && f.RetainInstance) {
					Detach (f);
				} else {
					f.OnDestroy ();
					f.Removed = true;
				}
				if (f is DialogFragment d)
					d.Hide ();
			}
		}

		sealed class SavedFragment {
			internal FragmentBase Fragment;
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

		// Recreated after a configuration change: retained fragments come back as they are, others as new instances with their
		// arguments and saved state. Those that had a container are added again; a pager's pages wait for their adapter.
		internal void Restore (Bundle savedState)
		{
			if (savedState == null || !savedState.Map.TryGetValue (Key, out var o))
				return;
			foreach (var s in (List<SavedFragment>) o) {
				var old = s.Fragment;
				var f = old.RetainInstance ? old : (FragmentBase) Activator.CreateInstance (old.GetType ());
				if (f != old) {
					f.Arguments = old.Arguments;
					f.Created = false;
				}
				f.Saved = s.State;
				f.IsResumed = false;
				restored.Add (f);
				if (!old.Page)
					Add (f, old.ContainerId, null, false);
			}
		}

		internal void PutFragment (Bundle bundle, string key, FragmentBase f) => bundle.Map [key] = Added.IndexOf (f);

		internal FragmentBase GetFragment (Bundle bundle, string key) => bundle.Map.TryGetValue (key, out var i) && (int) i >= 0 && (int) i < restored.Count ? restored [(int) i] : null;

		internal FragmentBase FindById (int id) => Added.LastOrDefault (f => f.ContainerId == id);
	}
}
