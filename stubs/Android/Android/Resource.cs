// Stand-in for the platform's android.R: the framework attribute and view ids the app reads.
namespace Android {

	public sealed partial class Resource {
		public sealed partial class Attribute {
			public const int ActionBarSize = 16843499;
		}

		public sealed partial class Id {
			public const int Title = 16908310;
		}
	}
}
