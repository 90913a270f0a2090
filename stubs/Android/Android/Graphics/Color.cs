// Stand-in for android.graphics.Color as bound by Xamarin: an ARGB colour value.
namespace Android.Graphics {

	public partial struct Color {
		readonly uint argb;

		Color (uint argb) { this.argb = argb; }

		public static Color White => new Color (0xFFFFFFFF);
		public static Color Black => new Color (0xFF000000);

		public override string ToString () => "#" + argb.ToString ("X8");
	}
}
