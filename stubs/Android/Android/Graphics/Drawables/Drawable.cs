// Stand-in for android.graphics.drawable's Drawable and BitmapDrawable: a drawable knows its name (a resource's) or its bitmap.
namespace Android.Graphics.Drawables {

	public abstract partial class Drawable : Java.Lang.Object {
		internal string Name;

		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;

		// A drawable resource: no image file is needed, it is its name.
		internal static Drawable FromResource (string name) => new ResourceDrawable { Name = name };

		public override string ToString () => Name;

		sealed class ResourceDrawable : Drawable {
		}
	}

	public partial class BitmapDrawable : Drawable {
		internal BitmapDrawable (Bitmap bitmap) { Bitmap = bitmap; Name = bitmap?.ToString (); }

		public Bitmap Bitmap { get; }
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;
		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
	}
}
