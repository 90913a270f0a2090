// Stand-in for java.net.URLDecoder: decodes %xx escapes and '+' as in a form.
namespace Java.Net {

	public partial class URLDecoder : Java.Lang.Object {
		public static string Decode (string s) => System.Net.WebUtility.UrlDecode (s);
	}
}
