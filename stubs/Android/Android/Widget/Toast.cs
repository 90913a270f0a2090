// Stand-in for android.widget.Toast: a short message put on the device's screen (Phone.Overlays) when shown.
using Android.Content;

namespace Android.Widget {

	public partial class Toast : Java.Lang.Object {
		readonly string text;

		Toast (string text) { this.text = text; }

		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (text);

		public void Show ()
		{
			lock (AndroidDevice.Phone.Current.Overlays)
				AndroidDevice.Phone.Current.Overlays.Add (this);
		}

		public override string ToString () => "Toast: " + text;
	}

	public enum ToastLength { Long = 1 }
}
