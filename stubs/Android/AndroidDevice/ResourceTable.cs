// Stand-in for the device's resource table: ids by reflection over the app's Resource class, files and values from Resources/ next to the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.Res;

namespace AndroidDevice {

	sealed class ResourceTable {
		internal readonly string AppDir;
		readonly string dir;
		readonly Dictionary<int, (string kind, string name)> byId = new Dictionary<int, (string, string)> ();
		readonly Dictionary<string, int> byName = new Dictionary<string, int> ();

		// The designer's nested class for each kind of reference written in XML (@string/x, @+id/x, ...).
		static readonly Dictionary<string, string> kinds = new Dictionary<string, string> {
			["id"] = "Id", ["+id"] = "Id", ["layout"] = "Layout", ["menu"] = "Menu", ["raw"] = "Raw", ["drawable"] = "Drawable",
			["mipmap"] = "Mipmap", ["string"] = "String", ["array"] = "Array", ["color"] = "Color", ["dimen"] = "Dimension",
			["bool"] = "Boolean", ["integer"] = "Integer", ["style"] = "Style", ["attr"] = "Attribute", ["xml"] = "Xml",
		};

		internal ResourceTable (Assembly app)
		{
			AppDir = Path.GetDirectoryName (app.Location);
			dir = Path.Combine (AppDir, "Resources");
			var designer = app.GetTypes ().Where (t => t.Name == "Resource" && t.GetNestedType ("Id") != null)
				.OrderBy (t => t.Namespace?.Length ?? 0).FirstOrDefault ();
			if (designer == null)
				return;
			foreach (var kind in designer.GetNestedTypes ())
				foreach (var f in kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int))) {
					int id = (int) f.GetValue (null);
					byId.TryAdd (id, (kind.Name, f.Name));
					byName [kind.Name + "/" + f.Name] = id;
				}
		}

		// The app's id of a resource, by kind (designer class name) and name; 0 when the designer does not declare it.
		internal int Id (string kind, string name) => byName.TryGetValue (kind + "/" + name, out var id) ? id : 0;

		// An XML reference such as @+id/x, @string/x or @android:id/x: its id (0 for the platform's own).
		internal int Reference (string value)
		{
			if (value == null || !value.StartsWith ("@") || value.StartsWith ("@android:"))
				return 0;
			var parts = value.Substring (1).Split ('/');
			int id = kinds.TryGetValue (parts [0], out var kind) ? Id (kind, parts [1]) : 0;
			if (id == 0)
				throw new Resources.NotFoundException ("Resource not declared: " + value);
			return id;
		}

		internal string IdName (int id) => byId.TryGetValue (id, out var r) && r.kind == "Id" ? r.name : null;

		internal string Name (int id, string kind)
		{
			if (!byId.TryGetValue (id, out var r) || kind != null && r.kind != kind)
				throw new Resources.NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			return r.name;
		}

		// The file of a layout, menu, raw or xml resource (kind null: whatever kind the id is).
		internal string File (int id, string kind)
		{
			var name = Name (id, kind);
			kind = byId [id].kind;
			return Folders (kind.ToLowerInvariant ()).Select (d => FindFile (d, name)).FirstOrDefault (f => f != null)
				?? throw new Resources.NotFoundException ("File res/" + kind.ToLowerInvariant () + "/" + name + " from resource ID #0x" + id.ToString ("x"));
		}

		internal XDocument Xml (int id, string kind) => XDocument.Load (File (id, kind));

		// A value of values/*.xml (integer, bool, dimen, color, string, style), references followed.
		internal string Value (int id, string kind)
		{
			var e = ValueElement (kind, Name (id, kind));
			var text = e.Value.Trim ();
			return text.StartsWith ("@") && !text.StartsWith ("@android:") ? Value (Reference (text), Kind (text)) : text;
		}

		internal string [] Array (int id) => ValueElement ("Array", Name (id, "Array")).Elements ("item").Select (i => i.Value.Trim ()).ToArray ();

		static string Kind (string reference) => kinds [reference.Substring (1).Split ('/') [0]];

		XElement ValueElement (string kind, string name)
		{
			foreach (var folder in Folders ("values"))
				foreach (var file in Directory.GetFiles (folder, "*.xml"))
					foreach (var e in XDocument.Load (file).Root.Elements ())
						if ((string) e.Attribute ("name") == name && ElementKind (e) == kind)
							return e;
			throw new Resources.NotFoundException ("Resource not found: " + kind + "." + name);
		}

		static string ElementKind (XElement e)
		{
			var n = e.Name.LocalName;
			if (n == "item")
				n = (string) e.Attribute ("type") ?? "";
			if (n.EndsWith ("array"))
				return "Array";
			return kinds.TryGetValue (n, out var kind) ? kind : n;
		}

		// The folders of a kind that fit the device, the orientation-specific ones first (values-land before values).
		IEnumerable<string> Folders (string kind)
		{
			if (!Directory.Exists (dir))
				return Enumerable.Empty<string> ();
			var landscape = Phone.Current.Resources?.Config.Orientation == Orientation.Landscape;
			return Directory.GetDirectories (dir)
				.Select (d => (d, q: Path.GetFileName (d).ToLowerInvariant ().Split ('-')))
				.Where (x => x.q [0] == kind && x.q.Skip (1).All (q => q == (landscape ? "land" : "port") || q.StartsWith ("v") && q.Skip (1).All (char.IsDigit) || q.EndsWith ("dpi")))
				.OrderByDescending (x => x.q.Contains ("land") || x.q.Contains ("port")).ThenByDescending (x => x.q.Length)
				.Select (x => x.d);
		}

		// A file by name, ignoring case and extension (or with its extension given).
		internal static string FindFile (string folder, string name)
		{
			if (!Directory.Exists (folder))
				return null;
			var subdir = Path.GetDirectoryName (name);
			if (!string.IsNullOrEmpty (subdir)) {
				var d = Directory.GetDirectories (folder).FirstOrDefault (x => string.Equals (Path.GetFileName (x), subdir, StringComparison.OrdinalIgnoreCase));
				return d == null ? null : FindFile (d, Path.GetFileName (name));
			}
			var files = Directory.GetFiles (folder);
			return files.FirstOrDefault (f => string.Equals (Path.GetFileName (f), name, StringComparison.OrdinalIgnoreCase))
				?? files.FirstOrDefault (f => string.Equals (Path.GetFileNameWithoutExtension (f), name, StringComparison.OrdinalIgnoreCase));
		}
	}
}
