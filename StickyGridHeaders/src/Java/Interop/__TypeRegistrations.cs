/*
 * Registers an empty package list with the type manager; Lookup maps a Java type name to a managed
 * Type.
 */
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{},
					new Converter<string, Type>[]{}
					);
		}


		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			// Type.GetType also gives null, not an exception, when the named type cannot be found.
			return Type.GetType (managedType);
		}
	}

}
