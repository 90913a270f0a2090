// Stand-in for android.graphics.Typeface, the factory the font libraries call: a typeface is its asset path.
namespace Android.Graphics {

	public partial class Typeface {
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path) => new Typeface (path);
	}
}
