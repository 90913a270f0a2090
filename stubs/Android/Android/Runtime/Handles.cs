// Stand-in for the Java VM's reference table: every Java object, class, method and field the JNI stand-in hands out is a slot here.
using System.Collections.Generic;

namespace Android.Runtime {

	static class Handles {
		static readonly object gate = new object ();
		static readonly List<object> table = new List<object> { null };

		internal static System.IntPtr Add (object target)
		{
			lock (gate) {
				table.Add (target);
				return (System.IntPtr) (table.Count - 1);
			}
		}

		internal static object Get (System.IntPtr handle)
		{
			lock (gate) {
				long i = (long) handle;
				return i > 0 && i < table.Count ? table [(int) i] : null;
			}
		}

		internal static void Set (System.IntPtr handle, object target)
		{
			lock (gate)
				table [(int) handle] = target;
		}
	}
}
