// Stand-in plumbing for the Java side of bound libraries: the attributes that make a C# class a Java class the JNI stand-in finds and calls.
using System;
using System.Runtime.CompilerServices;

// The Java side (stubs/Libraries) reaches the handle table and the views' internals as Java code reaches the VM's.
[assembly: InternalsVisibleTo ("AndroidLibraries")]

namespace Android.Runtime {

	// On a Java-side class or interface: its Java name ("com/example/Foo", "com/example/Foo$Bar" when nested) and the
	// Java names of what it extends and implements (for IsInstanceOf and for the managed type that wraps it).
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
	public sealed class JavaClassAttribute : Attribute {
		public JavaClassAttribute (string name, params string [] supertypes) { Name = name; Supertypes = supertypes; }
		public string Name { get; }
		public string [] Supertypes { get; }
	}

	// On a method, constructor or static field of a Java-side class: the Java member it is; without a signature it
	// answers every signature of that name. Constructors need it only to tell overloads of one arity apart.
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field)]
	public sealed class JavaMemberAttribute : Attribute {
		public JavaMemberAttribute (string name, string signature = null) { Name = name; Signature = signature; }
		public string Name { get; }
		public string Signature { get; }
	}
}
