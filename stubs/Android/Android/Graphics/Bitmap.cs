// Stand-in for android.graphics.Bitmap and BitmapFactory: real pixels, decoded and encoded with SkiaSharp; a bitmap remembers where it came from.
using System.IO;
using SkiaSharp;

namespace Android.Graphics {

	public sealed partial class Bitmap : Java.Lang.Object {
		internal readonly SKBitmap Pixels;
		internal string Source;

		internal Bitmap (SKBitmap pixels, string source) { Pixels = pixels; Source = source; }

		public int Width => Pixels.Width;
		public int Height => Pixels.Height;

		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			using var data = Pixels.Encode (format.Format, quality);
			if (data == null)
				return false;
			data.SaveTo (stream);
			return true;
		}

		/// <summary>
		/// Gives the bitmap's source, or its size when it has none, where Android's Bitmap prints
		/// its class name and hash.
		/// </summary>
		public override string ToString () => Source ?? $"bitmap {Width}x{Height}";

		public sealed partial class Config : Java.Lang.Object {
			Config () { }
			public static Config Rgb565 { get; } = new Config ();
		}

		public sealed partial class CompressFormat : Java.Lang.Object {
			internal readonly SKEncodedImageFormat Format;
			CompressFormat (SKEncodedImageFormat format) { Format = format; }
			public static CompressFormat Png { get; } = new CompressFormat (SKEncodedImageFormat.Png);
			public static CompressFormat Jpeg { get; } = new CompressFormat (SKEncodedImageFormat.Jpeg);
			public static CompressFormat Webp { get; } = new CompressFormat (SKEncodedImageFormat.Webp);
		}
	}

	public static partial class BitmapFactory {
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length)
		{
			var pixels = SKBitmap.Decode (new System.ReadOnlySpan<byte> (data, offset, length));
			return pixels == null ? null : new Bitmap (pixels, null);
		}
	}
}
