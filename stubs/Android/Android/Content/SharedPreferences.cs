// Stand-in for android.content.SharedPreferences: key/value files in the device's data folder; listeners hear committed changes.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AndroidDevice;

namespace Android.Content {

	public partial interface ISharedPreferences : Android.Runtime.IJavaObject {
		string GetString (string key, string defValue);
		bool GetBoolean (string key, bool defValue);
		ISharedPreferencesEditor Edit ();
		void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	public partial interface ISharedPreferencesEditor : Android.Runtime.IJavaObject {
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		bool Commit ();
	}

	public partial interface ISharedPreferencesOnSharedPreferenceChangeListener : Android.Runtime.IJavaObject {
		void OnSharedPreferenceChanged (ISharedPreferences sharedPreferences, string key);
	}

	public enum FileCreationMode {
		Private = 0,
	}

	// One preferences file: <data>/shared_prefs/<name>.xml in Android's format (<map><string name=..>..</string><boolean name=.. value=../></map>).
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences {
		readonly string file;
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object> ();
		/// <summary>
		/// Listeners are held strongly, and one registered twice is called twice; Android holds
		/// them weakly and keeps each once.
		/// </summary>
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener> ();

		internal SharedPreferences (string file)
		{
			this.file = file;
			if (!File.Exists (file))
				return;
			foreach (var e in XDocument.Load (file).Root.Elements ()) {
				string key = (string) e.Attribute ("name");
				Values [key] = e.Name.LocalName == "boolean" ? (object) ((string) e.Attribute ("value") == "true") : e.Value;
			}
		}

		public string GetString (string key, string defValue)
		{
			lock (Values)
				return Values.TryGetValue (key, out var v) ? (string) v : defValue;
		}

		public bool GetBoolean (string key, bool defValue)
		{
			lock (Values)
				return Values.TryGetValue (key, out var v) ? (bool) v : defValue;
		}

		public ISharedPreferencesEditor Edit () => new Editor (this);

		public void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener)
		{
			lock (listeners)
				listeners.Add (listener);
		}

		internal void Apply (Dictionary<string, object> changes, bool tell)
		{
			XElement root;
			lock (Values) {
				foreach (var c in changes) {
					if (c.Value == null)
						Values.Remove (c.Key);
					else
						Values [c.Key] = c.Value;
				}
				root = new XElement ("map", Values.Select (p => p.Value is bool b
					? new XElement ("boolean", new XAttribute ("name", p.Key), new XAttribute ("value", b ? "true" : "false"))
					: new XElement ("string", new XAttribute ("name", p.Key), p.Value)));
			}
			Directory.CreateDirectory (Path.GetDirectoryName (file));
			root.Save (file);
			ISharedPreferencesOnSharedPreferenceChangeListener [] told;
			lock (listeners)
				told = tell ? listeners.ToArray () : new ISharedPreferencesOnSharedPreferenceChangeListener [0];
			// Every key put is reported and written, even when its value did not change; Android
			// reports only keys whose value changed.
			foreach (var key in changes.Keys)
				foreach (var l in told)
					if (MainThread.IsCurrent)
						l.OnSharedPreferenceChanged (this, key);
					else
						MainThread.Post (() => l.OnSharedPreferenceChanged (this, key));
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor {
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object> ();

			public Editor (SharedPreferences prefs) { this.prefs = prefs; }

			public ISharedPreferencesEditor PutString (string key, string value) { changes [key] = value; return this; }
			public ISharedPreferencesEditor PutBoolean (string key, bool value) { changes [key] = value; return this; }

			public bool Commit ()
			{
				prefs.Apply (changes, true);
				// Always true here, since a failed write throws out of Apply; Android's Commit
				// returns false instead.
				return true;
			}
		}
	}
}
