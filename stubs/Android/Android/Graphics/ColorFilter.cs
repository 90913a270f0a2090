// Stand-in for android.graphics.ColorFilter and ColorMatrixColorFilter: a filter keeps its 4x5 matrix, so the screen can tell a grey (zero-saturation) one.
namespace Android.Graphics {

	public partial class ColorFilter : Java.Lang.Object {
		internal virtual bool IsGrey => false;
	}

	public partial class ColorMatrixColorFilter : ColorFilter {
		internal readonly float [] Matrix;

		public ColorMatrixColorFilter (float [] array) { Matrix = (float []) array.Clone (); }

		// Grey: the red, green and blue outputs take the same mix of the inputs.
		internal override bool IsGrey {
			get {
				for (int row = 1; row < 3; row++)
					for (int col = 0; col < 3; col++)
						if (Matrix [row * 5 + col] != Matrix [col])
							return false;
				return true;
			}
		}
	}
}
