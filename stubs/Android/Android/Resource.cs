// Stand-in for the platform's android.R: the framework attribute ids the app reads.
namespace Android {

	public sealed partial class Resource {
		public sealed partial class Attribute {
			public const int ActionBarSize = 16843499;
		}
	}
}
