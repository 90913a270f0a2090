// Stand-in for the device's activity manager: the back stack and the lifecycle calls, broadcasts, and context menus.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidDevice {

	public partial class Phone {
		readonly List<Activity> stack = new List<Activity> ();
		readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(Context, BroadcastReceiver, IntentFilter)> ();
		internal ContextMenuOverlay ContextMenu;

		public Activity CurrentActivity => stack.LastOrDefault ();

		// An intent for an activity of the app starts it on the main thread; one for another app is recorded and shown, not run.
		internal void StartActivity (Intent intent)
		{
			if (intent.Component == null) {
				lock (Sent)
					Sent.Add (intent.ToString ());
				return;
			}
			MainThread.Post (() => Launch (intent));
		}

		void Launch (Intent intent)
		{
			if (App == null)
				return;
			if ((intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0) {
				foreach (var old in Enumerable.Reverse (stack).ToList ())
					Destroy (old, false);
				stack.Clear ();
			}
			var below = CurrentActivity;
			if (below?.Resumed == true)
				below.PerformPause ();
			var a = (Activity) Activator.CreateInstance (intent.Component);
			a.Intent = intent;
			stack.Add (a);
			Create (a, null);
			if (below != null && below.NoHistory && !below.Destroyed) {
				Destroy (below, false);
				stack.Remove (below);
			}
		}

		void Create (Activity a, Bundle state)
		{
			a.Attach (new DeviceContext ());
			a.PerformCreate (state);
			if (a.Destroyed || stack.LastOrDefault () != a)
				return;
			a.PerformStart ();
			a.PerformResume ();
		}

		internal void Finish (Activity a)
		{
			MainThread.Post (() => {
				if (!stack.Contains (a))
					return;
				bool top = a == CurrentActivity;
				Destroy (a, false);
				stack.Remove (a);
				if (top && CurrentActivity is Activity next)
					Resume (next);
			});
		}

		// The activity below comes back: recreated first if the configuration changed while it was hidden.
		void Resume (Activity a)
		{
			if (a.CreatedIn != Resources.Configuration.Orientation)
				Recreate (a);
			else if (!a.Resumed)
				a.PerformResume ();
		}

		void Destroy (Activity a, bool configChange)
		{
			if (a.Resumed)
				a.PerformPause ();
			a.PerformDestroy (configChange);
			lock (Overlays)
				Overlays.RemoveAll (o => o is Dialog d && d.Owner == a);
			if (ContextMenu?.Activity == a)
				ContextMenu = null;
			lock (receivers)
				receivers.RemoveAll (r => r.context == a);
		}

		// A configuration change: state saved, the activity destroyed and created again with that state.
		void Recreate (Activity a)
		{
			var state = new Bundle ();
			if (a.Resumed)
				a.PerformPause ();
			a.PerformSave (state);
			Destroy (a, true);
			var b = (Activity) Activator.CreateInstance (a.GetType ());
			b.Intent = a.Intent;
			stack [stack.IndexOf (a)] = b;
			Create (b, state);
		}

		internal void Rotate ()
		{
			var config = Resources.Configuration;
			config.Orientation = config.Orientation == Android.Content.Res.Orientation.Portrait ? Android.Content.Res.Orientation.Landscape : Android.Content.Res.Orientation.Portrait;
			if (CurrentActivity is Activity a)
				Recreate (a);
		}

		internal void Back ()
		{
			if (ContextMenu != null) {
				ContextMenu = null;
				return;
			}
			Dialog dialog;
			lock (Overlays)
				dialog = Overlays.OfType<Dialog> ().LastOrDefault ();
			if (dialog != null) {
				if (dialog.Cancelable)
					dialog.Dismiss ();
				return;
			}
			var a = CurrentActivity;
			if (a != null && !a.OnKeyDown (Keycode.Back, new KeyEvent ()))
				a.OnBackPressed ();
		}

		internal void SendBroadcast (Intent intent)
		{
			MainThread.Post (() => {
				List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> targets;
				lock (receivers)
					targets = receivers.Where (r => r.filter.Actions.Contains (intent.Action)).ToList ();
				foreach (var r in targets)
					r.receiver.OnReceive (r.context, intent);
			});
		}

		internal Intent RegisterReceiver (Context context, BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add ((context, receiver, filter));
			return null;
		}

		internal void UnregisterReceiver (BroadcastReceiver receiver)
		{
			lock (receivers)
				if (receivers.RemoveAll (r => r.receiver == receiver) == 0)
					throw new ArgumentException ("Receiver not registered: " + receiver);
		}

		// A long press on a view registered for a context menu: the activity or fragment fills the menu; it shows when it has items.
		internal bool ShowContextMenu (Activity activity, FragmentBase fragment, View view)
		{
			var menu = new Menu ();
			if (fragment != null)
				fragment.OnCreateContextMenu (menu, view, null);
			else
				activity.OnCreateContextMenu (menu, view, null);
			if (menu.Items.Count == 0)
				return false;
			ContextMenu = new ContextMenuOverlay { Activity = activity, Menu = menu };
			return true;
		}

		internal sealed class ContextMenuOverlay {
			internal Activity Activity;
			internal Menu Menu;

			// A pick goes to the activity, then to its fragments, as FragmentActivity dispatches it.
			internal void Pick (IMenuItem item)
			{
				if (!Activity.OnContextItemSelected (item))
					foreach (var f in Activity.Fragments.Added.ToList ())
						if (f.OnContextItemSelected (item))
							break;
			}

			public override string ToString () => "[context menu] " + string.Join (" ", Menu.Items.Select (i => "[" + i.TitleCondensedFormatted + "]"));
		}
	}
}
