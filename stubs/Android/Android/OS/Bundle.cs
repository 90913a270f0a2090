// Stand-in for android.os.Bundle: a map of saved state and extras, kept in memory.
using System.Collections.Generic;

namespace Android.OS {

	public partial class Bundle : Java.Lang.Object {
		internal readonly Dictionary<string, object> Map = new Dictionary<string, object> ();

		public void PutInt (string key, int value) => Map [key] = value;
		public void PutString (string key, string value) => Map [key] = value;
		public void PutBoolean (string key, bool value) => Map [key] = value;
		public void PutParcelable (string key, IParcelable value) => Map [key] = value;

		/// <summary>
		/// A value of another type makes the cast throw here; Android's getString returns null for
		/// it.
		/// </summary>
		public string GetString (string key) => Map.TryGetValue (key, out var v) ? (string) v : null;
		public bool GetBoolean (string key) => Map.TryGetValue (key, out var v) && v is bool b && b;
		public IParcelable GetParcelable (string key) => Map.TryGetValue (key, out var v) ? v as IParcelable : null;

		public override string ToString ()
		{
			var parts = new List<string> ();
			foreach (var p in Map)
				parts.Add (p.Key + "=" + p.Value);
			return string.Join (" ", parts);
		}
	}

	public partial interface IParcelable : Android.Runtime.IJavaObject {
	}
}
