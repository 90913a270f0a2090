/*
 * Registers an empty set of Java package mappings with the type manager. Lookup turns a mapped
 * Java type name into a managed Type, or null when no mapping exists.
 */
using System;
using Android.Runtime;

namespace Java.Interop {

	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[] {
			}, new Converter<string, Type> [] {
			});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			return managedType == null ? null : Type.GetType (managedType);
		}
	}
}
