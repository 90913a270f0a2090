// Stand-in for android.util.Log: messages go to standard error.
namespace Android.Util {

	public static partial class Log {
		public static int Error (string tag, string msg)
		{
			System.Console.Error.WriteLine ("E/" + tag + ": " + msg);
			return 0;
		}
	}
}
