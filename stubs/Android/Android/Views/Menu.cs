// Stand-in for android.view's menus: IMenu, IContextMenu, IMenuItem and the one menu class the device fills and shows.
using System.Collections.Generic;
using System.Linq;
using Java.Lang;

namespace Android.Views {

	public partial interface IMenu : Android.Runtime.IJavaObject {
		IMenuItem FindItem (int id);
	}

	public partial interface IContextMenu : IMenu {
		IMenuItem Add (string title);
	}

	public partial interface IContextMenuContextMenuInfo : Android.Runtime.IJavaObject {
	}

	public partial interface IMenuItem : Android.Runtime.IJavaObject {
		int ItemId { get; }
		View ActionView { get; }
		ICharSequence TitleCondensedFormatted { get; }
	}

	// An options, context or popup menu: its items in order (the menu inflater and IContextMenu.Add fill it).
	sealed class Menu : Object, IContextMenu {
		internal readonly List<MenuItem> Items = new List<MenuItem> ();

		public IMenuItem FindItem (int id) => Items.FirstOrDefault (i => i.ItemId == id);

		public IMenuItem Add (string title) => Add (0, title);

		internal MenuItem Add (int id, string title)
		{
			var item = new MenuItem { ItemId = id, Title = title };
			Items.Add (item);
			return item;
		}

		public override string ToString () => string.Join (" | ", Items.Where (i => i.Visible).Select (i => i.Title));
	}

	sealed class MenuItem : Object, IMenuItem {
		internal string Title;
		internal bool Visible = true;

		public int ItemId { get; internal set; }
		public View ActionView { get; internal set; }
		public ICharSequence TitleCondensedFormatted => new String (Title);
	}
}
