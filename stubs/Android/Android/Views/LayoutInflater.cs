// Stand-in for android.view.LayoutInflater: builds views from the app's layout XML (element names to view types, a few attributes applied).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using AndroidDevice;

namespace Android.Views {

	public partial class LayoutInflater : Java.Lang.Object {
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		internal static readonly XNamespace AppNs = "http://schemas.android.com/apk/res-auto";
		static Dictionary<string, Type> viewTypes;
		readonly Context context;

		internal LayoutInflater (Context context) { this.context = context; }

		public static LayoutInflater From (Context context) => new LayoutInflater (context);

		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var xml = Phone.Current.Table.Xml (resource, "Layout").Root;
			// With attachToRoot false the merged children still go into root here, whereas Android
			// throws an InflateException for a merge root without a root to attach to.
			if (xml.Name.LocalName == "merge") {
				AddChildren (xml, root);
				return root;
			}
			var view = Create (xml, root);
			if (root == null || !attachToRoot)
				return view;
			root.AddView (view);
			return root;
		}

		View Create (XElement e, ViewGroup parent)
		{
			var name = e.Name.LocalName == "view" ? (string) e.Attribute ("class") : e.Name.LocalName;
			if (name == "include") {
				var included = Inflate (Phone.Current.Table.Reference ((string) e.Attribute ("layout")), parent, false);
				Apply (included, e, parent);
				return included;
			}
			var type = ViewType (name) ?? throw new InvalidOperationException ("Binary XML: Error inflating class " + name);
			var view = (View) Activator.CreateInstance (type, context, new XmlAttributes (e));
			Apply (view, e, parent);
			if (view is ViewGroup group)
				AddChildren (e, group);
			return view;
		}

		void AddChildren (XElement e, ViewGroup group)
		{
			foreach (var child in e.Elements ())
				group.AddView (Create (child, group));
		}

		// android:id, text, hint, visibility and layout_width/height; the rest are ignored.
		static void Apply (View view, XElement e, ViewGroup parent)
		{
			var res = Phone.Current.Resources;
			string Attr (string n) => (string) e.Attribute (AndroidNs + n);
			if (Attr ("id") is string id)
				view.Id = Phone.Current.Table.Reference (id);
			if (view is Android.Widget.TextView text) {
				if (Attr ("text") is string t)
					text.Text = res.Text (t);
				if (Attr ("hint") is string h)
					text.Hint = res.Text (h);
			}
			switch (Attr ("visibility")) {
			case "invisible": view.Visibility = ViewStates.Invisible; break;
			case "gone": view.Visibility = ViewStates.Gone; break;
			}
			if (parent != null && (Attr ("layout_width") != null || Attr ("layout_height") != null))
				view.LayoutParameters = parent.NewLayoutParams (Size (Attr ("layout_width")), Size (Attr ("layout_height")));
		}

		static int Size (string value)
		{
			switch (value) {
			// A missing width or height counts as wrap_content here, while Android fails inflation
			// when layout_width or layout_height is absent.
			case null: case "wrap_content": return -2;
			case "match_parent": case "fill_parent": return -1;
			}
			if (value.StartsWith ("@"))
				return Phone.Current.Resources.GetDimensionPixelSize (Phone.Current.Table.Reference (value));
			return (int) (Phone.Current.Resources.Dimension (value) + 0.5f);
		}

		// A view class by its XML name: a plain name is a platform widget; a dotted one the managed type whose [Register] Java name
		// or full name matches, ignoring case.
		internal static Type ViewType (string name)
		{
			if (!name.Contains ('.'))
				return new [] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select (ns => typeof (View).Assembly.GetType (ns + name)).FirstOrDefault (t => t != null);
			if (viewTypes == null) {
				// Names match ignoring case here, while Android matches class names in layouts
				// exactly.
				var map = new Dictionary<string, Type> (StringComparer.OrdinalIgnoreCase);
				foreach (var a in Phone.Current.Assemblies ())
					foreach (var t in Types (a).Where (t => typeof (View).IsAssignableFrom (t) && !t.IsAbstract)) {
						map.TryAdd (t.FullName.Replace ('+', '.'), t);
						if (t.GetCustomAttribute<Android.Runtime.RegisterAttribute> (false) is Android.Runtime.RegisterAttribute r)
							map [r.Name.Replace ('/', '.').Replace ('$', '.')] = t;
					}
				viewTypes = map;
			}
			return viewTypes.TryGetValue (name, out var type) ? type : null;
		}

		internal static void Reset () => viewTypes = null;

		static IEnumerable<Type> Types (Assembly a)
		{
			try {
				return a.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}

		sealed class XmlAttributes : Java.Lang.Object, IAttributeSet {
			internal readonly XElement Element;
			public XmlAttributes (XElement element) { Element = element; }
		}
	}

	public partial class MenuInflater : Java.Lang.Object {
		readonly Context context;

		internal MenuInflater (Context context) { this.context = context; }

		// Each <item> becomes a menu item with its id and title; an action view class (app: or android:) is created for it.
		public void Inflate (int menuRes, IMenu menu)
		{
			var xml = Phone.Current.Table.Xml (menuRes, "Menu").Root;
			// Items nested in a submenu's menu join the top menu here; Android puts them in that
			// item's submenu.
			foreach (var e in xml.Descendants ().Where (x => x.Name.LocalName == "item")) {
				var item = ((Menu) menu).Add (Phone.Current.Table.Reference ((string) e.Attribute (LayoutInflater.AndroidNs + "id")),
					Phone.Current.Resources.Text ((string) e.Attribute (LayoutInflater.AndroidNs + "title")));
				if (((string) e.Attribute (LayoutInflater.AppNs + "actionViewClass") ?? (string) e.Attribute (LayoutInflater.AndroidNs + "actionViewClass")) is string cls)
					item.ActionView = (View) Activator.CreateInstance (LayoutInflater.ViewType (cls), context);
			}
		}
	}
}
