// Stand-in for android.util.SparseBooleanArray: booleans keyed by int, in key order.
using System.Collections.Generic;

namespace Android.Util {

	public partial class SparseBooleanArray : Java.Lang.Object {
		readonly SortedList<int, bool> map = new SortedList<int, bool> ();

		public int Size () => map.Count;
		public int KeyAt (int index) => map.Keys [index];
		public int IndexOfValue (bool value) => map.Values.IndexOf (value);
		internal bool Get (int key) => map.TryGetValue (key, out var value) && value;
		internal void Put (int key, bool value) => map [key] = value;
		internal void Clear () => map.Clear ();
	}
}
