// Stand-in for android.util.TypedValue: unit conversions; a resolved dimension's Data is (value << 8) | unit.
namespace Android.Util {

	public partial class TypedValue : Java.Lang.Object {
		public int Data;

		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			// metrics is ignored; Sp scales by density, not Android's scaledDensity.
			case ComplexUnitType.Dip: case ComplexUnitType.Sp: return value * DisplayMetrics.Dens;
			default: return value;
			}
		}

		public static int ComplexToDimensionPixelSize (int data, DisplayMetrics metrics)
		{
			return (int) (ApplyDimension ((ComplexUnitType) (data & 0xF), data >> 8, metrics) + 0.5f);
		}
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }
}
