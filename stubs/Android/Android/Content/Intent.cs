// Stand-in for android.content.Intent: what to start or broadcast, with its extras; intents for other apps are rendered as text.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content {

	public partial class Intent : Java.Lang.Object {
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionView = "android.intent.action.VIEW";
		internal const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraStream = "android.intent.extra.STREAM";

		internal Type Component;
		internal ActivityFlags Flags;
		internal Android.Net.Uri Data;
		internal string MimeType;
		internal readonly Bundle extras = new Bundle ();

		public Intent (string action) { Action = action; }
		public Intent (Context packageContext, Type type) { Component = type; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }

		public string Action { get; private set; }
		public Bundle Extras => extras.Map.Count == 0 ? null : extras;

		public Intent PutExtra (string name, string value) { extras.PutString (name, value); return this; }
		public Intent PutExtra (string name, IParcelable value) { extras.PutParcelable (name, value); return this; }
		public Intent PutExtra (string name, bool value) { extras.PutBoolean (name, value); return this; }
		public string GetStringExtra (string name) => extras.Map.TryGetValue (name, out var v) ? v as string : null;
		public int GetIntExtra (string name, int defaultValue) => extras.Map.TryGetValue (name, out var v) && v is int i ? i : defaultValue;

		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetType (string type) { MimeType = type; return this; }

		public static Intent CreateChooser (Intent target, string title)
		{
			var chooser = new Intent (ActionChooser);
			chooser.extras.Map ["android.intent.extra.INTENT"] = target;
			chooser.extras.Map ["android.intent.extra.TITLE"] = title;
			return chooser;
		}

		/// <summary>
		/// Renders the component's type name or the action, then the data, type and extras,
		/// separated by spaces; Android's own text has the form "Intent { act=... }" instead.
		/// </summary>
		public override string ToString ()
		{
			if (Action == ActionChooser)
				return "chooser \"" + extras.GetString ("android.intent.extra.TITLE") + "\": " + extras.Map ["android.intent.extra.INTENT"];
			var parts = new List<string> { Component?.Name ?? Action };
			if (Data != null)
				parts.Add (Data.ToString ());
			if (MimeType != null)
				parts.Add (MimeType);
			if (extras.Map.Count > 0)
				parts.Add (extras.ToString ());
			return string.Join (" ", parts);
		}
	}

	public partial class IntentFilter : Java.Lang.Object {
		internal readonly List<string> Actions = new List<string> ();

		public void AddAction (string action) => Actions.Add (action);
	}

	public abstract partial class BroadcastReceiver : Java.Lang.Object {
		public abstract void OnReceive (Context context, Intent intent);
	}

	[Flags]
	public enum ActivityFlags {
		ClearTask = 0x8000,
		NewTask = 0x10000000,
	}

	public partial class ComponentName : Java.Lang.Object {
		internal ComponentName (Type type) { Type = type; }
		internal readonly Type Type;
	}
}
