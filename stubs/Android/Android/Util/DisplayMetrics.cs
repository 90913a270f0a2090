// Stand-in for android.util.DisplayMetrics: the device's display, 1080x1920 px at density 2.0 (320 dpi).
namespace Android.Util {

	public partial class DisplayMetrics : Java.Lang.Object {
		internal const int DisplayWidth = 1080, DisplayHeight = 1920;
		internal const float Dens = 2f;

		public int DensityDpi => 320;
	}
}
