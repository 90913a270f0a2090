/*
 * Flag enums for opening SQLite connections and creating tables; members combine with bitwise OR,
 * and AllImplicit (3) equals ImplicitPK | ImplicitIndex.
 */
using System;

namespace SQLite
{
	[Flags]
	public enum SQLiteOpenFlags
	{
		ReadOnly = 1,
		ReadWrite = 2,
		Create = 4,
		NoMutex = 0x8000,
		FullMutex = 0x10000,
		SharedCache = 0x20000,
		PrivateCache = 0x40000,
		ProtectionComplete = 0x00100000,					// 1048576
		ProtectionCompleteUnlessOpen = 0x00200000,			// 2097152
		ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,// 3145728
		ProtectionNone = 0x00400000							// 4194304
	}

	[Flags]
	public enum CreateFlags
	{
		None = 0,
		ImplicitPK = 1,
		ImplicitIndex = 2,
		AllImplicit = 3,

		AutoIncPK = 4
	}
}
