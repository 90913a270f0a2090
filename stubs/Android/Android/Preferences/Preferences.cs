// Stand-in for android.preference: the default SharedPreferences, and a PreferenceFragment that shows preference XML and edits the values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidDevice;

namespace Android.Preferences {

	public partial class PreferenceManager : Java.Lang.Object {
		/// <summary>
		/// The context is ignored and the name comes from the current phone's package; Android
		/// builds it from the context's package.
		/// </summary>
		public static ISharedPreferences GetDefaultSharedPreferences (Context context) => Phone.Current.Preferences (Phone.Current.PackageName + "_preferences");
	}

	public abstract partial class PreferenceFragment : Android.App.Fragment {
		readonly List<Preference> preferences = new List<Preference> ();

		// Reads a <PreferenceScreen>: every element with a key is a preference; unset values get their defaults.
		public void AddPreferencesFromResource (int preferencesResId)
		{
			var table = Phone.Current.Table;
			var prefs = Store;
			foreach (var e in table.Xml (preferencesResId, null).Root.Descendants ().Where (x => x.Attribute (LayoutInflater.AndroidNs + "key") != null)) {
				string A (string n) => (string) e.Attribute (LayoutInflater.AndroidNs + n);
				var p = new Preference {
					Kind = e.Name.LocalName, Key = A ("key"), Title = Phone.Current.Resources.Text (A ("title")),
					Summary = Phone.Current.Resources.Text (A ("summary")), Fragment = this,
					Entries = A ("entries") is string en ? Phone.Current.Resources.GetStringArray (table.Reference (en)) : null,
					Values = A ("entryValues") is string ev ? Phone.Current.Resources.GetStringArray (table.Reference (ev)) : null,
				};
				if (A ("defaultValue") is string d && !prefs.Values.ContainsKey (p.Key))
					prefs.Apply (new Dictionary<string, object> { [p.Key] = p.IsCheckBox ? bool.Parse (d) : (object) d }, false);
				preferences.Add (p);
			}
		}

		public Preference FindPreference (string key) => preferences.FirstOrDefault (p => p.Key == key);

		internal SharedPreferences Store => (SharedPreferences) PreferenceManager.GetDefaultSharedPreferences (Host);

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The rows sit in a plain LinearLayout; Android's PreferenceFragment shows them in a
			// ListView.
			var list = new LinearLayout (Host);
			foreach (var p in preferences)
				list.AddView (new Preference.PreferenceView (Host, p));
			return list;
		}
	}

	public partial class Preference : Java.Lang.Object {
		internal string Kind, Key, Title, Summary;
		internal string [] Entries, Values;
		internal PreferenceFragment Fragment;

		internal Preference () { }

		public event EventHandler<PreferenceClickEventArgs> PreferenceClick;

		internal bool IsCheckBox => Kind == "CheckBoxPreference" || Kind == "SwitchPreference" || Kind == "SwitchPreferenceCompat";

		string Value {
			get {
				lock (Fragment.Store.Values)
					return Fragment.Store.Values.TryGetValue (Key, out var v) ? v is bool b ? (b ? "on" : "off") : (string) v : null;
			}
		}

		void Save (object value) => Fragment.Store.Apply (new Dictionary<string, object> { [Key] = value }, true);

		// A tap: the app's click handler if it has one; else a check box toggles, a list or text preference opens its dialog.
		void Tapped ()
		{
			if (PreferenceClick != null) {
				PreferenceClick (this, new PreferenceClickEventArgs ());
				return;
			}
			var context = Fragment.Host;
			if (IsCheckBox)
				Save (Value != "on");
			else if (Kind == "ListPreference") {
				var dialog = new Android.App.Dialog (context) { Title = Title };
				for (int i = 0; i < Entries.Length; i++)
					dialog.Buttons.Add ((Entries [i], i, new Pick (this, Values [i])));
				dialog.Show ();
			} else if (Kind == "EditTextPreference") {
				var edit = new EditText (context) { Text = Value, Hint = Title };
				var dialog = new Android.App.Dialog (context) { Title = Title, Content = edit };
				dialog.Buttons.Add (("OK", (int) DialogButtonType.Positive, new Pick (this, null) { Edit = edit }));
				dialog.Buttons.Add (("Cancel", (int) DialogButtonType.Negative, null));
				dialog.Show ();
			}
		}

		sealed class Pick : Java.Lang.Object, IDialogInterfaceOnClickListener {
			readonly Preference preference;
			readonly string value;
			internal EditText Edit;

			public Pick (Preference preference, string value) { this.preference = preference; this.value = value; }

			public void OnClick (IDialogInterface dialog, int which) => preference.Save (Edit?.Text ?? value);
		}

		public partial class PreferenceClickEventArgs : EventArgs {
		}

		// A preference on screen: its title and value (or summary); a tap edits it.
		internal sealed class PreferenceView : View {
			readonly Preference preference;

			public PreferenceView (Context context, Preference preference) : base (context)
			{
				this.preference = preference;
				Click += (s, e) => preference.Tapped ();
			}

			protected internal override string ScreenState ()
			{
				var value = preference.Value;
				if (preference.Kind == "ListPreference" && preference.Values != null && Array.IndexOf (preference.Values, value) is int i && i >= 0)
					value = preference.Entries [i];
				return "\"" + preference.Title + "\"" + (value != null ? " = " + value : preference.Summary != null ? " - " + preference.Summary : "");
			}
		}
	}
}
