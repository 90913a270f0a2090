// Stand-in for the framework's android.app.Fragment, DialogFragment, FragmentManager and FragmentTransaction.
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidDevice;

namespace Android.App {

	public partial class Fragment : FragmentBase {
		public Activity Activity => Host;
	}

	public partial class DialogFragment : Fragment {
		Dialog dialog;

		/// <summary>
		/// Does nothing in this stub; on Android it sets the style and theme of the dialog the
		/// fragment creates.
		/// </summary>
		public void SetStyle (DialogFragmentStyle style, int theme) { }

		public void Show (FragmentManager manager, string tag) => manager.Store.Commit (new List<Action> { () => manager.Store.Add (this, 0, null, false) });

		public void Dismiss ()
		{
			Hide ();
			if (IsAdded)
				Host.Fragments.Remove (this);
		}

		internal void Hide ()
		{
			var d = dialog;
			dialog = null;
			d?.Hide ();
		}

		internal override void ViewReady ()
		{
			dialog = new Dialog (Host) { Content = View };
			dialog.Dismissed = Dismiss;
			dialog.Show ();
		}
	}

	public enum DialogFragmentStyle {
		NoTitle = 1,
	}

	public partial class FragmentManager : Java.Lang.Object {
		internal readonly FragmentStore Store;

		internal FragmentManager (FragmentStore store) { Store = store; }

		public FragmentTransaction BeginTransaction () => new FragmentTransaction (Store);
	}

	public partial class FragmentTransaction : Java.Lang.Object {
		readonly FragmentStore store;
		readonly List<Action> ops = new List<Action> ();

		internal FragmentTransaction (FragmentStore store) { this.store = store; }

		public FragmentTransaction Replace (int containerViewId, Fragment fragment) { ops.Add (() => store.Replace (containerViewId, fragment)); return this; }
		/// <summary>
		/// Always gives 0 here; on Android a transaction that is not put on the back stack gives a
		/// negative number.
		/// </summary>
		public int Commit () { store.Commit (ops); return 0; }
	}
}
