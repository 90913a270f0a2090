// Stand-in for the runtime's peer lookup: a handle gives back its managed object.
using System;

namespace Android.Runtime {

	static class Peers {
		internal static void Bind (IntPtr handle, object peer)
		{
			if (Handles.Get (handle) is not Java.Lang.Object)
				Handles.Set (handle, peer);
		}

		internal static T Get<T> (IntPtr handle) where T : class, IJavaObject
		{
			return Handles.Get (handle) as T;
		}
	}
}
