// Stand-in for android.graphics.Typeface, TypefaceStyle and Paint: a typeface remembers the asset it was loaded from.
namespace Android.Graphics {

	public partial class Typeface : Java.Lang.Object {
		internal readonly string AssetPath;

		Typeface (string assetPath) { AssetPath = assetPath; }

		public override string ToString () => AssetPath;
	}

	public enum TypefaceStyle { Bold = 1 }

	public partial class Paint : Java.Lang.Object {
	}
}
