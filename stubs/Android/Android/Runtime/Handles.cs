// Stand-in for the Java VM's reference table: every Java object, class, method and field the JNI stand-in hands out is a slot here.
using System;
using System.Collections.Generic;

namespace Android.Runtime {

	// A slot holds what Java sees (Target: a Java-side object, a class, a member id, a string, an array, or a managed
	// object that is its own Java object) and the managed peer that wraps it (Peer). References are the slot number,
	// so local and global references are the same and never run out.
	static class Handles {
		sealed class Slot {
			internal object Target;
			internal Java.Lang.Object Peer;
		}

		static readonly object gate = new object ();
		static readonly List<Slot> table = new List<Slot> { null };
		static readonly Dictionary<object, IntPtr> known = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);

		internal static IntPtr Add (object target)
		{
			lock (gate) {
				table.Add (new Slot { Target = target, Peer = target as Java.Lang.Object });
				return (IntPtr) (table.Count - 1);
			}
		}

		// The one slot of a Java-side object (added on first use), so the same object always has the same handle.
		internal static IntPtr Of (object target)
		{
			if (target == null)
				return IntPtr.Zero;
			if (target is Java.Lang.Object o)
				return o.EnsureHandle ();
			lock (gate) {
				if (!known.TryGetValue (target, out var handle))
					known [target] = handle = Add (target);
				return handle;
			}
		}

		internal static object Get (IntPtr handle) => Find (handle)?.Target;

		internal static Java.Lang.Object Peer (IntPtr handle) => Find (handle)?.Peer;

		// A managed object takes a slot: it becomes the slot's peer unless one is there already, and its Java object if the slot had none.
		internal static void Bind (IntPtr handle, Java.Lang.Object peer)
		{
			lock (gate) {
				var slot = Find (handle) ?? throw new ArgumentException ("No such JNI handle: " + handle);
				slot.Peer ??= peer;
				slot.Target ??= peer;
			}
		}

		static Slot Find (IntPtr handle)
		{
			lock (gate) {
				long i = (long) handle;
				return i > 0 && i < table.Count ? table [(int) i] : null;
			}
		}
	}
}
