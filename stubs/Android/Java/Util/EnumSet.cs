// Stand-in for java.util.EnumSet: a set of Java enum values.
using System.Collections.Generic;

namespace Java.Util {

	public abstract partial class EnumSet : Java.Lang.Object {
		internal readonly List<Java.Lang.Object> Items = new List<Java.Lang.Object> ();

		public static EnumSet Of (Java.Lang.Object e)
		{
			var set = new Set ();
			set.Items.Add (e);
			return set;
		}

		sealed class Set : EnumSet {
		}
	}
}
