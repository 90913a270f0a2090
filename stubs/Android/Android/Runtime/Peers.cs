// Stand-in for the runtime's peer lookup and type map: a handle gives back its managed peer, or a new wrapper of the
// managed type bound to the Java class of the Java-side object there (one per handle).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime {

	static class Peers {
		static readonly object gate = new object ();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly> ();
		static readonly Dictionary<string, List<Type>> managed = new Dictionary<string, List<Type>> ();
		static readonly Dictionary<string, Type> javaSide = new Dictionary<string, Type> ();
		static readonly List<(string Package, Converter<string, Type> Lookup)> packages = new List<(string, Converter<string, Type>)> ();
		static bool librariesLoaded;

		internal static T Get<T> (IntPtr handle) where T : class => (T) Get (handle, typeof (T));

		internal static object Get (IntPtr handle, Type type)
		{
			var target = Handles.Get (handle);
			if (target == null)
				return null;
			var peer = Handles.Peer (handle);
			if (type.IsInstanceOfType (peer))
				return peer;
			if (target is string s && type.IsAssignableFrom (typeof (Java.Lang.String)))
				return new Java.Lang.String (s);
			var ctor = WrapperType (target, type).GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null)
				?? throw new InvalidCastException ($"No wrapper of type {type} for {JNIEnv.GetClassNameFromInstance (handle)}");
			return ctor.Invoke (BindingFlags.DoNotWrapExceptions, null, new object [] { handle, JniHandleOwnership.DoNotTransfer }, null);
		}

		// The managed type bound to the object's Java class (or a superclass) that is a T; else T itself, or for an
		// interface or abstract T its invoker (named by its [Register], else "<T>Invoker").
		static Type WrapperType (object target, Type type)
		{
			foreach (var name in JavaNames (target))
				foreach (var t in Managed (name))
					if (type.IsAssignableFrom (t) && !t.IsAbstract)
						return t;
			if (!type.IsAbstract)
				return type;
			var connector = type.GetCustomAttribute<RegisterAttribute> (false)?.Connector;
			return (string.IsNullOrEmpty (connector) ? null : type.Assembly.GetType (connector))
				?? type.Assembly.GetType (type.FullName + "Invoker")
				?? throw new InvalidCastException ($"No invoker for {type}");
		}

		// The Java names an object is an instance of: [Register] names of a managed object's types, [JavaClass] names of a Java-side one's.
		internal static IEnumerable<string> JavaNames (object target)
		{
			var type = target.GetType ();
			foreach (var t in Chain (type).Concat (type.GetInterfaces ())) {
				if (target is Java.Lang.Object) {
					var name = t.GetCustomAttribute<RegisterAttribute> (false)?.Name;
					if (name != null)
						yield return name;
				} else if (t.GetCustomAttribute<JavaClassAttribute> (false) is JavaClassAttribute java) {
					yield return java.Name;
					foreach (var super in java.Supertypes)
						yield return super;
				}
			}
			yield return "java/lang/Object";
		}

		internal static IEnumerable<Type> Chain (Type type)
		{
			for (; type != null; type = type.BaseType)
				yield return type;
		}

		internal static List<Type> Managed (string name)
		{
			lock (gate) {
				Scan ();
				if (managed.TryGetValue (name, out var types))
					return types;
				foreach (var (package, lookup) in packages)
					if (name.StartsWith (package) && lookup (name) is Type found)
						return new List<Type> { found };
				return new List<Type> ();
			}
		}

		// A Java-side class by Java name: in the loaded assemblies, else in AndroidLibraries, loaded by name once.
		internal static Type JavaSideType (string name)
		{
			lock (gate) {
				Scan ();
				if (!javaSide.ContainsKey (name) && !librariesLoaded) {
					librariesLoaded = true;
					try {
						Assembly.Load ("AndroidLibraries");
					} catch (System.IO.IOException) {
					}
					Scan ();
				}
				return javaSide.TryGetValue (name, out var type) ? type : null;
			}
		}

		internal static void AddPackage (string package, Converter<string, Type> lookup)
		{
			lock (gate)
				packages.Add ((package, lookup));
		}

		// Assemblies that can hold bound or Java-side types: this one and those that reference it.
		internal static IEnumerable<Assembly> Assemblies () =>
			AppDomain.CurrentDomain.GetAssemblies ().Where (a => a == typeof (Peers).Assembly || a.GetReferencedAssemblies ().Any (r => r.Name == "Mono.Android"));

		internal static IEnumerable<Type> Types (Assembly assembly)
		{
			try {
				return assembly.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}

		static void Scan ()
		{
			foreach (var assembly in Assemblies ()) {
				if (!scanned.Add (assembly))
					continue;
				foreach (var type in Types (assembly)) {
					if (type.GetCustomAttribute<RegisterAttribute> (false) is RegisterAttribute register) {
						if (!managed.TryGetValue (register.Name, out var list))
							managed [register.Name] = list = new List<Type> ();
						list.Add (type);
					}
					if (type.GetCustomAttribute<JavaClassAttribute> (false) is JavaClassAttribute java)
						javaSide [java.Name] = type;
				}
			}
		}
	}
}
