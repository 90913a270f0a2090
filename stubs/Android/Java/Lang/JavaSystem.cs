// Stand-in for java.lang.System: the clock.
namespace Java.Lang {

	public static partial class JavaSystem {
		public static long CurrentTimeMillis () => System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
	}
}
