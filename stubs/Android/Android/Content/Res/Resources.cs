// Stand-in for android.content.res.Resources: the app's resources, found by id through its Resource class and read from Resources/.
using System;
using System.Globalization;
using AndroidDevice;

namespace Android.Content.Res {

	public partial class Resources : Java.Lang.Object {
		internal readonly ResourceTable Table;
		internal readonly Configuration Config = new Configuration ();
		internal readonly Android.Util.DisplayMetrics Metrics = new Android.Util.DisplayMetrics ();
		internal readonly AssetManager Assets;
		internal readonly Theme AppTheme = new Theme ();

		internal Resources (ResourceTable table)
		{
			Table = table;
			Assets = new AssetManager ();
		}

		public Configuration Configuration => Config;
		public Android.Util.DisplayMetrics DisplayMetrics => Metrics;

		public int GetInteger (int id) => int.Parse (Table.Value (id, "Integer"), CultureInfo.InvariantCulture);
		public bool GetBoolean (int id) => bool.Parse (Table.Value (id, "Boolean"));
		/// <summary>
		/// Rounds half up as Android does, but lacks Android's rule that a nonzero size never
		/// rounds down to 0 pixels.
		/// </summary>
		public int GetDimensionPixelSize (int id) => (int) (Dimension (Table.Value (id, "Dimension")) + 0.5f);
		public Android.Graphics.Drawables.Drawable GetDrawable (int id) => Android.Graphics.Drawables.Drawable.FromResource (Table.Name (id, "Drawable"));
		public System.IO.Stream OpenRawResource (int id) => System.IO.File.OpenRead (Table.File (id, "Raw"));

		internal string [] GetStringArray (int id) => Table.Array (id);

		// A dimension such as "16dp", "12sp" or "3px", in pixels.
		internal float Dimension (string value)
		{
			value = value.Trim ();
			int i = value.Length;
			while (i > 0 && char.IsLetter (value [i - 1]))
				i--;
			float number = float.Parse (value.Substring (0, i), CultureInfo.InvariantCulture);
			switch (value.Substring (i)) {
			case "px": case "": return number;
			// Here sp is scaled by the same density as dp, while Android scales sp by the scaled
			// density, which includes the user's font size; the units pt, in and mm, which Android
			// accepts, throw here.
			case "dp": case "dip": case "sp": return number * Android.Util.DisplayMetrics.Dens;
			}
			throw new NotFoundException ("bad dimension " + value);
		}

		// A text attribute: a literal or a reference such as @string/name.
		internal string Text (string value) => value != null && value.StartsWith ("@string/") ? Table.Value (Table.Id ("String", value.Substring (8)), "String") : value;

		public partial class NotFoundException : Exception {
			public NotFoundException (string message) : base (message) { }
		}

		public partial class Theme : Java.Lang.Object {
			const int ActionBarSize = 56;

			internal Theme () { }

			// The theme's action bar height (56dp) is the one attribute the app resolves.
			public bool ResolveAttribute (int resid, Android.Util.TypedValue outValue, bool resolveRefs)
			{
				if (resid != Android.Resource.Attribute.ActionBarSize)
					return false;
				outValue.Data = (ActionBarSize << 8) | (int) Android.Util.ComplexUnitType.Dip;
				return true;
			}

			public TypedArray ObtainStyledAttributes (int [] attrs) => new TypedArray (Array.ConvertAll (attrs, a => a == Android.Resource.Attribute.ActionBarSize ? ActionBarSize * Android.Util.DisplayMetrics.Dens : float.NaN));
		}
	}

	public partial class Configuration : Java.Lang.Object {
		internal Configuration () { }

		public Orientation Orientation { get; internal set; } = Orientation.Portrait;
	}

	public enum Orientation {
		Portrait = 1,
		Landscape = 2,
	}

	public partial class TypedArray : Java.Lang.Object {
		readonly float [] values;

		internal TypedArray (float [] values) { this.values = values; }

		public float GetDimension (int index, float defValue) => index < values.Length && !float.IsNaN (values [index]) ? values [index] : defValue;
	}

	public partial class AssetManager : Java.Lang.Object {
		internal AssetManager () { }
	}
}
