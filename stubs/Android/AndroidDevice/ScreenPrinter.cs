// Stand-in for the device's display: prints the screen as text, one view a line indented by depth (type, #id, state).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;

namespace AndroidDevice {

	static class ScreenPrinter {
		internal static string Tree (View view, int depth)
		{
			var s = new StringBuilder ();
			Write (s, view, depth);
			return s.ToString ();
		}

		static void Write (StringBuilder s, View view, int depth)
		{
			s.Append (' ', depth * 2).Append (view.GetType ().Name);
			if (view.Id != 0 && Phone.Current.Table?.IdName (view.Id) is string name)
				s.Append (" #").Append (name);
			if (view.ScreenState () is string state && state.Length > 0)
				s.Append (' ').Append (state);
			if (view.Visibility != ViewStates.Visible) {
				s.Append (view.Visibility == ViewStates.Gone ? " (gone)\n" : " (invisible)\n");
				return;
			}
			s.Append ('\n');
			foreach (var child in Children (view))
				Write (s, child, depth + 1);
		}

		// A group's children on screen: a pager shows only its current page.
		internal static IEnumerable<View> Children (View view)
		{
			if (view is Android.Support.V4.View.ViewPager pager) {
				if (pager.CurrentPage is View current)
					yield return current;
			} else if (view is ViewGroup group)
				for (int i = 0; i < group.ChildCount; i++)
					yield return group.GetChildAt (i);
		}

		// An overlay's lines: its ScreenText (a string or lines) if it has one, else its ToString().
		internal static string Overlay (object o)
		{
			var p = o.GetType ().GetProperty ("ScreenText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			var text = p?.GetValue (o);
			if (text is IEnumerable lines && !(text is string))
				return string.Join ("\n", lines.Cast<object> ());
			return (text ?? o).ToString ();
		}
	}

	public partial class Phone {
		int sentShown;

		// The screen: the activity's class and title, its options menu, its views; then dialogs, messages, intents sent to other
		// apps and analytics hits since the last screen. Messages (toasts, snackbars) show once.
		public string Screen ()
		{
			string text = null;
			MainThread.Send (() => text = Render ());
			return text;
		}

		string Render ()
		{
			var s = new StringBuilder ();
			var a = CurrentActivity;
			if (a == null)
				s.Append ("(home screen)\n");
			else {
				s.Append (a.GetType ().Name).Append (" \"").Append (a.Label).Append ("\"\n");
				if (a.OptionsMenu?.Items.Count > 0)
					s.Append ("menu: ").Append (string.Join (" | ", a.OptionsMenu.Items.Select (i => i.TitleCondensedFormatted + (i.ActionView?.ScreenState () is string v ? " " + v : "")))).Append ('\n');
				for (int i = 0; i < a.content.ChildCount; i++)
					s.Append (ScreenPrinter.Tree (a.content.GetChildAt (i), 0));
			}
			lock (Overlays) {
				foreach (var o in Overlays.ToList ()) {
					s.Append (ScreenPrinter.Overlay (o)).Append ('\n');
					if (!(o is Dialog || o is Android.Support.V7.Widget.PopupMenu))
						Overlays.Remove (o);
				}
			}
			if (ContextMenu != null)
				s.Append (ContextMenu).Append ('\n');
			lock (Sent) {
				for (; sentShown < Sent.Count; sentShown++)
					s.Append ("sent: ").Append (Sent [sentShown]).Append ('\n');
			}
			lock (Hits) {
				foreach (var h in Hits)
					s.Append ("hit: ").Append (h).Append ('\n');
				Hits.Clear ();
			}
			if (MainThread.LastError is System.Exception e) {
				s.Append ("crash: ").Append (e.GetType ().Name).Append (": ").Append (e.Message).Append ('\n');
				MainThread.LastError = null;
			}
			return s.ToString ();
		}
	}
}
