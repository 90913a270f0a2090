// Stand-in for android.os.Build: the device's fixed make, model and Android version.
namespace Android.OS {

	public static partial class Build {
		public static string Manufacturer => "Generic";
		public static string Model => "Phone 1080x1920";

		public static partial class VERSION {
			public static string Release => "6.0.1";
		}
	}
}
