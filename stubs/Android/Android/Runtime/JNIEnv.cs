// Stand-in for Android.Runtime.JNIEnv: a small Java VM over the handle table. A Java class is a Java-side stand-in
// ([JavaClass] C# class) or a managed Java.Lang.Object type ([Register]); a call on a managed object runs its member
// registered under that Java name and signature (on its type or its interfaces), a call on a Java-side object runs the
// Java-side method marked [JavaMember] with that name (and signature, when given).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Android.Runtime {

	public static unsafe class JNIEnv {
		sealed class JClass {
			internal string Name;
			internal Type Type;
			internal bool JavaSide;
		}

		sealed class JMember {
			internal JClass Class;
			internal string Name, Signature;
			internal bool Static;
		}

		const BindingFlags Declared = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr> ();
		static readonly ConcurrentDictionary<Type, IntPtr> objectClasses = new ConcurrentDictionary<Type, IntPtr> ();
		static readonly ConcurrentDictionary<(IntPtr, string, string, bool), IntPtr> members = new ConcurrentDictionary<(IntPtr, string, string, bool), IntPtr> ();
		static readonly ConcurrentDictionary<(Type, string, string), MethodInfo> methods = new ConcurrentDictionary<(Type, string, string), MethodInfo> ();

		public static IntPtr FindClass (string classname) => classes.GetOrAdd (classname, name => {
			var javaSide = Peers.JavaSideType (name);
			return Handles.Add (new JClass { Name = name, JavaSide = javaSide != null, Type = javaSide ?? Peers.Managed (name).FirstOrDefault () });
		});

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			var target = Handles.Get (jobject);
			if (target is not Java.Lang.Object)
				return FindClass (Peers.JavaNames (target).First ());
			return objectClasses.GetOrAdd (target.GetType (), type => Handles.Add (new JClass { Name = Peers.JavaNames (target).First (), Type = type }));
		}

		public static string GetClassNameFromInstance (IntPtr obj) => ((JClass) Handles.Get (GetObjectClass (obj))).Name.Replace ('/', '.');

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			var target = Handles.Get (obj);
			var jclass = (JClass) Handles.Get (clazz);
			// A null object gives false here, while JNI's IsInstanceOf returns true for null with
			// any class.
			return target != null && (Peers.JavaNames (target).Contains (jclass.Name) || jclass.Type != null && jclass.Type.IsInstanceOfType (target));
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Member (kls, name, signature, false);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => Member (kls, name, signature, true);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => Member (kls, name, signature, true);

		static IntPtr Member (IntPtr kls, string name, string signature, bool isStatic) =>
			members.GetOrAdd ((kls, name, signature, isStatic), key => Handles.Add (new JMember { Class = (JClass) Handles.Get (kls), Name = name, Signature = signature, Static = isStatic }));

		public static IntPtr GetStaticObjectField (IntPtr kls, IntPtr fieldId)
		{
			var field = (JMember) Handles.Get (fieldId);
			var type = ((JClass) Handles.Get (kls)).Type;
			var found = Peers.Chain (type).SelectMany (t => t.GetFields (Declared)).First (f => f.IsStatic && f.GetCustomAttribute<JavaMemberAttribute> ()?.Name == field.Name);
			return ToHandle (found.GetValue (null));
		}

		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : Handles.Add (text);

		/// <summary>
		/// The ownership argument is ignored, so no local reference is released as the library does
		/// with TransferLocalRef.
		/// </summary>
		public static Array GetArray (IntPtr array, JniHandleOwnership transfer, Type elementType)
		{
			if (Handles.Get (array) is not Array items)
				return null;
			var result = Array.CreateInstance (elementType, items.Length);
			for (int i = 0; i < items.Length; i++) {
				var item = items.GetValue (i);
				result.SetValue (elementType.IsInstanceOfType (item) ? item : Peers.Get (Handles.Of (item), elementType), i);
			}
			return result;
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value is Java.Lang.Object o ? o.EnsureHandle () : value?.Handle ?? IntPtr.Zero;

		/// <summary>
		/// The same handle comes back and deleting does nothing, unlike JNI, where a global
		/// reference is a new handle that must be freed.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static void DeleteLocalRef (IntPtr jobject) { }

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Call (jobject, jmethod, null);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* args) => Call (jobject, jmethod, args);
		/// <summary>
		/// The class argument is ignored: the method is resolved from the object's own type and
		/// invoked through reflection, which dispatches virtually, where JNI runs the named class's
		/// implementation.
		/// </summary>
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call (jobject, jmethod, null);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* args) => Call (jobject, jmethod, args);
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => ToHandle (Call (jobject, jmethod, null));
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* args) => ToHandle (Call (jobject, jmethod, args));
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => ToHandle (Call (jobject, jmethod, null));
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* args) => ToHandle (Call (jobject, jmethod, args));
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => (int) Call (jobject, jmethod, null);
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* args) => (int) Call (jobject, jmethod, args);
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (int) Call (jobject, jmethod, null);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* args) => (bool) Call (jobject, jmethod, args);
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* args) => (long) Call (jobject, jmethod, args);
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => ToHandle (Call (jclass, jmethod, null));
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* args) => ToHandle (Call (jclass, jmethod, args));
		public static float CallStaticFloatMethod (IntPtr jclass, IntPtr jmethod, JValue* args) => (float) Call (jclass, jmethod, args);

		// StartCreateInstance makes the Java object without running its constructor, so the managed peer can take its
		// handle first; FinishCreateInstance then runs the Java-side constructor. A class with no Java side gets an empty
		// slot, which the managed object fills.
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* args)
		{
			foreach (var t in Peers.Chain (type))
				if (t.GetCustomAttribute<RegisterAttribute> (false) is RegisterAttribute register && Peers.JavaSideType (register.Name) is Type javaSide)
					return Handles.Of (RuntimeHelpers.GetUninitializedObject (javaSide));
			return Handles.Add (null);
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* args)
		{
			var type = (JClass) Handles.Get (jclass);
			return type.JavaSide ? Handles.Of (RuntimeHelpers.GetUninitializedObject (type.Type)) : Handles.Add (null);
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* args) => Construct (instance, jniCtorSignature, args);

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* args) =>
			Construct (instance, ((JMember) Handles.Get (constructorId)).Signature, args);

		static void Construct (IntPtr instance, string signature, JValue* args)
		{
			var target = Handles.Get (instance);
			if (target == null || target is Java.Lang.Object)
				return;
			int count = Parameters (signature).Count;
			var ctors = target.GetType ().GetConstructors (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var ctor = ctors.FirstOrDefault (c => c.GetCustomAttribute<JavaMemberAttribute> ()?.Signature == signature)
				?? ctors.FirstOrDefault (c => c.GetParameters ().Length == count)
				?? ctors.First (c => c.GetParameters ().Length == 0);
			ctor.Invoke (target, BindingFlags.DoNotWrapExceptions, null, Arguments (ctor, signature, args), null);
		}

		static object Call (IntPtr self, IntPtr jmethod, JValue* args)
		{
			var member = (JMember) Handles.Get (jmethod);
			var target = member.Static ? null : Handles.Get (self) ?? throw new NullReferenceException ($"Java method {member.Name} called on a null object");
			var type = member.Static ? ((JClass) Handles.Get (self)).Type : target.GetType ();
			var method = methods.GetOrAdd ((type, member.Name, member.Signature), key => Resolve (type, member, !member.Static && target is Java.Lang.Object));
			return method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, Arguments (method, member.Signature, args), null);
		}

		// The C# method for a Java method: on a managed object the one registered with that name and signature (or, for
		// members the stand-ins do not register, the one named alike: getFoo/isFoo → property Foo/IsFoo, foo → Foo).
		static MethodInfo Resolve (Type type, JMember member, bool managed)
		{
			var candidates = Peers.Chain (type).Concat (type.GetInterfaces ()).SelectMany (t => t.GetMethods (Declared)).Where (m => m.IsStatic == member.Static).ToList ();
			if (!managed)
				return candidates.FirstOrDefault (m => m.GetCustomAttribute<JavaMemberAttribute> () is JavaMemberAttribute java && java.Name == member.Name && (java.Signature == null || java.Signature == member.Signature))
					?? throw new MissingMethodException (member.Class?.Name ?? type.FullName, member.Name + member.Signature);
			var registered = candidates.FirstOrDefault (m => m.GetCustomAttribute<RegisterAttribute> () is RegisterAttribute r && r.Name == member.Name && r.Signature == member.Signature);
			if (registered != null)
				return registered;
			string name = member.Name, pascal = char.ToUpperInvariant (name [0]) + name.Substring (1);
			var names = new [] { pascal, name.StartsWith ("get") ? "get_" + name.Substring (3) : null, name.StartsWith ("is") ? "get_" + pascal : null };
			int count = Parameters (member.Signature).Count;
			return candidates.FirstOrDefault (m => names.Contains (m.Name) && m.GetParameters ().Length == count)
				?? throw new MissingMethodException (type.FullName, member.Name + member.Signature);
		}

		static object [] Arguments (MethodBase method, string signature, JValue* args)
		{
			var parameters = method.GetParameters ();
			var kinds = Parameters (signature);
			var values = new object [parameters.Length];
			for (int i = 0; i < values.Length && i < kinds.Count; i++)
				values [i] = Argument (args [i], kinds [i], parameters [i].ParameterType);
			return values;
		}

		static object Argument (JValue value, char kind, Type type)
		{
			// Only boolean, int and float are read as primitives; a long, double, short, byte or
			// char argument falls through and is looked up as an object handle, unlike JNI.
			switch (kind) {
			case 'Z': return value.z;
			case 'I': return type.IsEnum ? Enum.ToObject (type, value.i) : value.i;
			case 'F': return value.f;
			}
			if (type == typeof (IntPtr))
				return value.l;
			var target = Handles.Get (value.l);
			if (target == null || type.IsInstanceOfType (target))
				return target;
			var peer = Handles.Peer (value.l);
			return type.IsInstanceOfType (peer) ? peer : Peers.Get (value.l, type);
		}

		// The kinds of a JNI signature's parameters: the primitive's letter, or 'L' for an object or array.
		static List<char> Parameters (string signature)
		{
			var kinds = new List<char> ();
			for (int i = 1; signature [i] != ')'; i++) {
				bool array = signature [i] == '[';
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				kinds.Add (array ? 'L' : signature [i]);
			}
			return kinds;
		}

		static IntPtr ToHandle (object value) => value switch {
			null => IntPtr.Zero,
			IntPtr handle => handle,
			string text => NewString (text),
			_ => Handles.Of (value),
		};
	}
}
