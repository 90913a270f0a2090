// Stand-in for android.content.ContentResolver and ContentValues: the media store records the rows inserted into it.
using System.Collections.Generic;
using System.Linq;

namespace Android.Content {

	public partial class ContentValues : Java.Lang.Object {
		internal readonly Dictionary<string, object> Map = new Dictionary<string, object> ();

		public void Put (string key, string value) => Map [key] = value;
		public void Put (string key, long value) => Map [key] = value;
		public void Put (string key, int value) => Map [key] = value;

		public override string ToString () => string.Join (" ", Map.Select (p => p.Key + "=" + p.Value));
	}

	public abstract partial class ContentResolver : Java.Lang.Object {
		/// <summary>
		/// Every uri feeds one media list here, while Android sends the row to the provider named
		/// by the uri.
		/// </summary>
		public Android.Net.Uri Insert (Android.Net.Uri url, ContentValues values)
		{
			var rows = AndroidDevice.Phone.Current.Media;
			lock (rows) {
				rows.Add (values.ToString ());
				return Android.Net.Uri.Parse (url + "/" + rows.Count);
			}
		}

		internal sealed class Device : ContentResolver {
		}
	}
}
