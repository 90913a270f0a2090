// Stand-in for the person holding the device: the commands of DESIGN.md 4.2, from standard input or the C# API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidDevice {

	public partial class Phone {
		// Runs one command on the main thread, then the device until idle; returns the screen. A command that names no view throws.
		public string Run (string command)
		{
			var args = Regex.Matches (command, "\"([^\"]*)\"|(\\S+)").Select (m => m.Groups [1].Success ? m.Groups [1].Value : m.Groups [2].Value).ToArray ();
			if (args.Length > 0)
				MainThread.Send (() => Do (args));
			Idle ();
			return Screen ();
		}

		void Do (string [] args)
		{
			string Rest (int from) => string.Join (" ", args.Skip (from));
			int N (int i) => int.Parse (args [i]);
			switch (args [0]) {
			case "screen":
				break;
			case "tap":
				Tap (Rest (1));
				break;
			case "type":
				var field = Need (args [1]);
				if (field is Android.Support.V7.Widget.SearchView search)
					search.SetQuery (Rest (2), false);
				else
					(field as TextView ?? throw new ArgumentException (args [1] + " is not a text field")).Text = Rest (2);
				break;
			case "item":
				var list = Need (args [1]);
				var itemView = ((ViewGroup) list).GetChildAt (N (2)) ?? throw new ArgumentException ("no item " + args [2] + " in " + args [1]);
				// A row that handles its own click takes the tap, and the list's item click is not raised.
				if (!itemView.PerformClick () && list is AdapterView adapterView)
					adapterView.PerformItemClick (itemView, N (2), N (2));
				break;
			case "longpress":
				var pressed = Need (args [1]);
				if (args.Length > 2)
					((Android.Webkit.WebView) pressed).LongPress (args [2]);
				else
					pressed.PerformLongClick ();
				break;
			case "link":
				((Android.Webkit.WebView) Need (args [1])).TapLink (args [2]);
				break;
			case "menu":
				Menu (Rest (1));
				break;
			case "page":
				var pager = All ().OfType<Android.Support.V4.View.ViewPager> ().FirstOrDefault () ?? throw new ArgumentException ("no pager on screen");
				pager.CurrentItem = N (1);
				break;
			case "refresh":
				var pulled = Need (args [1]);
				while (!(pulled is Android.Support.V4.Widget.SwipeRefreshLayout))
					pulled = pulled.Parent ?? throw new ArgumentException (args [1] + " is not in a SwipeRefreshLayout");
				((Android.Support.V4.Widget.SwipeRefreshLayout) pulled).Pull ();
				break;
			case "scroll":
				var scrolled = Need (args [1]);
				if (Method (scrolled, "ScrollVerticallyTo") != null)
					Call (scrolled, "ScrollVerticallyTo", N (2));
				else
					scrolled.ScrollTo (0, N (2));
				break;
			case "drag":
				var recycler = Need (args [1]);
				var helper = Fields (recycler).FirstOrDefault (o => o != null && Method (o, "Drag") != null) ?? throw new ArgumentException ("no item touch helper on " + args [1]);
				Call (helper, "Drag", N (2), N (3));
				break;
			case "back":
				Back ();
				break;
			case "rotate":
				Rotate ();
				break;
			case "start":
				var type = App.GetTypes ().FirstOrDefault (t => t.Name == args [1] && t.IsSubclassOf (typeof (Activity))) ?? throw new ArgumentException ("no activity " + args [1]);
				var intent = new Intent (Application, type);
				foreach (var kv in args.Skip (2).Select (a => a.Split (new [] { '=' }, 2)))
					intent.PutExtra (kv [0], kv.Length > 1 ? kv [1] : "");
				StartActivity (intent);
				break;
			default:
				throw new ArgumentException ("unknown command " + args [0]);
			}
		}

		// A tap on a context menu item, a dialog button, or the view with that id or text; a view without click handling
		// inside a list is that list's item.
		void Tap (string what)
		{
			if (ContextMenu != null && ContextMenu.Menu.Items.FirstOrDefault (i => i.TitleCondensedFormatted.ToString () == what) is IMenuItem picked) {
				var menu = ContextMenu;
				ContextMenu = null;
				menu.Pick (picked);
				return;
			}
			foreach (var d in Dialogs ())
				if (d.Press (what))
					return;
			var view = Need (what);
			if (view.PerformClick ())
				return;
			for (var v = view; v.Parent != null; v = v.Parent)
				if (v.Parent is AdapterView list) {
					int n = IndexOf (list, v);
					list.PerformItemClick (v, n, n);
					return;
				}
		}

		static int IndexOf (ViewGroup group, View child)
		{
			for (int i = 0; i < group.ChildCount; i++)
				if (group.GetChildAt (i) == child)
					return i;
			return -1;
		}

		// A pick in the open context menu, a shown popup menu, or the activity's options menu (by item id name or title).
		void Menu (string what)
		{
			if (ContextMenu != null) {
				var menu = ContextMenu;
				var item = menu.Menu.Items.FirstOrDefault (i => i.TitleCondensedFormatted.ToString () == what) ?? throw new ArgumentException ("no menu item " + what);
				ContextMenu = null;
				menu.Pick (item);
				return;
			}
			List<object> overlays;
			lock (Overlays)
				overlays = Overlays.ToList ();
			foreach (var popup in Enumerable.Reverse (overlays).OfType<Android.Support.V7.Widget.PopupMenu> ())
				if (popup.Pick (what))
					return;
			var a = CurrentActivity;
			int id = Table.Id ("Id", what);
			var option = a?.OptionsMenu?.Items.FirstOrDefault (i => id != 0 && i.ItemId == id || i.TitleCondensedFormatted.ToString () == what) ?? throw new ArgumentException ("no menu item " + what);
			a.OnOptionsItemSelected (option);
		}

		List<Dialog> Dialogs ()
		{
			lock (Overlays)
				return Overlays.OfType<Dialog> ().Reverse ().ToList ();
		}

		// The views on screen: those of dialogs (topmost first), then the activity's.
		IEnumerable<View> All ()
		{
			var roots = Dialogs ().Where (d => d.Content != null).Select (d => d.Content).ToList ();
			if (CurrentActivity != null)
				roots.Add (CurrentActivity.content);
			return roots.SelectMany (r => Walk (r));
		}

		static IEnumerable<View> Walk (View v)
		{
			if (v.Visibility != ViewStates.Visible)
				yield break;
			yield return v;
			foreach (var child in ScreenPrinter.Children (v))
				foreach (var c in Walk (child))
					yield return c;
		}

		// The visible view with that id name (or the action view of the options menu item with that id), or else showing that text.
		public View Find (string idOrText)
		{
			View found = null;
			MainThread.Send (() => {
				int id = Table.Id ("Id", idOrText);
				found = id != 0 ? All ().FirstOrDefault (v => v.Id == id) ?? (CurrentActivity?.OptionsMenu?.FindItem (id)?.ActionView) : null;
				found ??= All ().FirstOrDefault (v => v is TextView t && (t.Text == idOrText || t.Hint == idOrText) || v.ScreenState () is string s && s.Contains ("\"" + idOrText + "\""));
			});
			return found;
		}

		View Need (string idOrText) => Find (idOrText) ?? throw new ArgumentException ("nothing on screen is " + idOrText);

		static MethodInfo Method (object o, string name)
		{
			for (var t = o.GetType (); t != null; t = t.BaseType)
				if (t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is MethodInfo m)
					return m;
			return null;
		}

		static object Call (object o, string name, params object [] args)
		{
			try {
				return (Method (o, name) ?? throw new ArgumentException (o.GetType ().Name + " has no " + name)).Invoke (o, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		static IEnumerable<object> Fields (object o)
		{
			for (var t = o.GetType (); t != null; t = t.BaseType)
				foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f.GetValue (o);
		}

		// The device on a console: options --data DIR, --country ISO, --install PACKAGE; one command a line, the screen after each.
		public static int RunConsole (Assembly app, string [] args)
		{
			string data = null, country = null;
			var installed = new List<string> ();
			for (int i = 0; i + 1 < args.Length; i += 2) {
				switch (args [i]) {
				case "--data": data = args [i + 1]; break;
				case "--country": country = args [i + 1]; break;
				case "--install": installed.Add (args [i + 1]); break;
				default: Console.Error.WriteLine ("unknown option " + args [i]); return 2;
				}
			}
			var phone = Boot (app, data, country, installed.ToArray ());
			Console.Write (phone.Screen ());
			string line;
			while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
				if (line.Trim ().Length == 0)
					continue;
				try {
					Console.Write (phone.Run (line));
				} catch (Exception e) {
					Console.WriteLine ("error: " + e.Message);
				}
			}
			phone.Shutdown ();
			return 0;
		}
	}
}
