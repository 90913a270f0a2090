// Stand-in for Android.Runtime's small static classes: native wrappers, the type manager, resource ids, unhandled exceptions, JavaCast.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Android.Runtime {

	public static class JNINativeWrapper {
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class TypeManager {
		// Each package's lookup is asked for Java names under it that no [Register] names.
		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			for (int i = 0; i < packages.Length; i++)
				Peers.AddPackage (packages [i], lookups [i]);
		}

		// mappings: "java/type:Managed.Type, Assembly" entries.
		public static string LookupTypeMapping (string [] mappings, string javaType) =>
			mappings.FirstOrDefault (m => m.StartsWith (javaType + ":"))?.Substring (javaType.Length + 1);
	}

	public static class ResourceIdManager {
		static int done;

		// Once: the app's Resource.UpdateIdValues, which gives the libraries' Resource fields the app's ids.
		public static void UpdateIdValues ()
		{
			if (Volatile.Read (ref done) != 0)
				return;
			var update = Peers.Assemblies ().SelectMany (Peers.Types).Where (t => t.Name == "Resource")
				.Select (t => t.GetMethod ("UpdateIdValues", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, Type.EmptyTypes))
				.FirstOrDefault (m => m != null);
			if (update != null && Interlocked.Exchange (ref done, 1) == 0)
				update.Invoke (null, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class AndroidEnvironment {
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		// For the device: an exception nothing caught; true when a handler marked it handled.
		internal static bool RaiseUnhandled (Exception e)
		{
			var args = new RaiseThrowableEventArgs ();
			UnhandledExceptionRaiser?.Invoke (e, args);
			return args.Handled;
		}
	}

	public class RaiseThrowableEventArgs : EventArgs {
		public bool Handled { get; set; }
	}

	public static class Extensions {
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject =>
			instance as TResult ?? (instance == null ? null : Peers.Get<TResult> (JNIEnv.ToLocalJniHandle (instance)));
	}
}
