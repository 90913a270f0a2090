// Stand-in for android.text.Html: HTML to text without its tags; each <img> is handed to the image getter once.
using System.Text;
using System.Text.RegularExpressions;
using Android.Graphics.Drawables;
using HtmlAgilityPack;

namespace Android.Text {

	public partial class Html : Java.Lang.Object {
		public static ISpanned FromHtml (string source) => FromHtml (source, null, null);

		/// <summary>
		/// tagHandler is ignored and each image's drawable is dropped, whereas Android calls the
		/// tag handler for unknown tags and puts an image span in the text.
		/// </summary>
		public static ISpanned FromHtml (string source, IImageGetter imageGetter, ITagHandler tagHandler)
		{
			var doc = new HtmlDocument ();
			doc.LoadHtml (source ?? "");
			return new Spanned (TextOf (doc.DocumentNode, imageGetter));
		}

		internal static string TextOf (HtmlNode node, IImageGetter imageGetter)
		{
			var text = new StringBuilder ();
			Append (node, text, imageGetter);
			return Regex.Replace (text.ToString (), " *\n[\n ]*\n *", "\n\n").Trim ();
		}

		static void Append (HtmlNode node, StringBuilder text, IImageGetter imageGetter)
		{
			switch (node.Name) {
			case "#text":
				text.Append (Regex.Replace (HtmlEntity.DeEntitize (node.InnerText), @"\s+", " "));
				return;
			case "script": case "style": case "#comment":
				return;
			case "br":
				text.Append ('\n');
				return;
			case "img":
				imageGetter?.GetDrawable (node.GetAttributeValue ("src", ""));
				return;
			}
			bool block = Regex.IsMatch (node.Name, "^(p|div|h[1-6]|li|ul|ol|blockquote|tr|table)$");
			if (block)
				text.Append ("\n\n");
			foreach (var child in node.ChildNodes)
				Append (child, text, imageGetter);
			if (block)
				text.Append ("\n\n");
		}

		public partial interface IImageGetter : Android.Runtime.IJavaObject {
			Drawable GetDrawable (string source);
		}

		public partial interface ITagHandler : Android.Runtime.IJavaObject {
		}

		sealed class Spanned : Java.Lang.Object, ISpanned {
			readonly string text;

			internal Spanned (string text) { this.text = text; }

			public override string ToString () => text;
		}
	}

	public partial interface ISpanned : Java.Lang.ICharSequence {
	}
}
