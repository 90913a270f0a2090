// Stand-in for the support library's v7 PopupMenu: its menu is put on the device's screen (Phone.Overlays) when shown; picking an item tells the listener.
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V7.Widget {

	public partial class PopupMenu : Java.Lang.Object {
		readonly Context context;
		readonly Android.Views.Menu menu = new Android.Views.Menu ();
		IOnMenuItemClickListener listener;

		public PopupMenu (Context context, Android.Views.View anchor)
		{
			this.context = context;
			Anchor = anchor;
		}

		internal Android.Views.View Anchor { get; }
		public IMenu Menu => menu;
		public MenuInflater MenuInflater => new MenuInflater (context);

		public void SetOnMenuItemClickListener (IOnMenuItemClickListener listener) => this.listener = listener;

		public void Show ()
		{
			lock (AndroidDevice.Phone.Current.Overlays)
				AndroidDevice.Phone.Current.Overlays.Add (this);
		}

		internal void Dismiss ()
		{
			lock (AndroidDevice.Phone.Current.Overlays)
				AndroidDevice.Phone.Current.Overlays.Remove (this);
		}

		// Device hook: the user picks the item with that title; the popup closes and the listener is told.
		internal bool Pick (string title)
		{
			var item = menu.Items.FirstOrDefault (i => i.Visible && i.Title == title);
			if (item == null)
				return false;
			Dismiss ();
			listener?.OnMenuItemClick (item);
			return true;
		}

		public override string ToString () => "Popup menu: " + menu;

		public partial interface IOnMenuItemClickListener : IJavaObject {
			bool OnMenuItemClick (IMenuItem item);
		}
	}
}
