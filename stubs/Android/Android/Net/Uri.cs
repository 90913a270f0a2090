// Stand-in for android.net.Uri: an immutable URI string.
namespace Android.Net {

	public abstract partial class Uri : Java.Lang.Object, Android.OS.IParcelable {
		public static Uri Parse (string uriString) => new StringUri (uriString);
		/// <summary>
		/// The path is joined as it is; Android uses the absolute path, percent-encoded.
		/// </summary>
		public static Uri FromFile (Java.IO.File file) => new StringUri ("file://" + file.Path);

		sealed class StringUri : Uri {
			readonly string text;
			public StringUri (string text) { this.text = text; }
			public override string ToString () => text;
		}
	}
}
