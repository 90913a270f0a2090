// Stand-in for Calligraphy (UK.CO.Chrisjenx.Calligraphy): the default font config, a context wrapper, and typefaces loaded from asset paths.
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;

namespace UK.CO.Chrisjenx.Calligraphy {

	public partial class CalligraphyConfig : Java.Lang.Object {
		static CalligraphyConfig defaultConfig;
		readonly string fontPath;
		readonly int attrId;

		CalligraphyConfig (string fontPath, int attrId)
		{
			this.fontPath = fontPath;
			this.attrId = attrId;
		}

		public static void InitDefault (CalligraphyConfig calligraphyConfig) => defaultConfig = calligraphyConfig;

		public partial class Builder : Java.Lang.Object {
			string fontPath;
			int attrId;

			public Builder SetDefaultFontPath (string defaultFontAssetPath)
			{
				fontPath = defaultFontAssetPath;
				return this;
			}

			public Builder SetFontAttrId (int fontAssetAttrId)
			{
				attrId = fontAssetAttrId;
				return this;
			}

			public CalligraphyConfig Build () => new CalligraphyConfig (fontPath, attrId);
		}
	}

	public partial class CalligraphyContextWrapper : ContextWrapper {
		CalligraphyContextWrapper (Context @base) : base (@base) { }

		/// <summary>
		/// Only wraps; the library's wrapper also supplies an inflater that sets fonts.
		/// </summary>
		public static ContextWrapper Wrap (Context @base) => new CalligraphyContextWrapper (@base);
	}

	// A typeface per asset path, loaded once.
	public partial class TypefaceUtils {
		static readonly Dictionary<string, Typeface> cache = new Dictionary<string, Typeface> ();

		public static Typeface Load (AssetManager assetManager, string filePath)
		{
			if (!cache.TryGetValue (filePath, out var typeface))
				cache [filePath] = typeface = Typeface.CreateFromAsset (assetManager, filePath);
			return typeface;
		}
	}
}
