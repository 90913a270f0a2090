// Stand-in for the Snackbar library (Com.Github.Mrengineer13.Snackbar): a message bar shown on the device's screen.
using Android.App;

namespace Com.Github.Mrengineer13.Snackbar {

	public partial class SnackBar : Java.Lang.Object {
		readonly string message, actionMessage;
		readonly int textColorId;

		SnackBar (string message, string actionMessage, int textColorId)
		{
			this.message = message;
			this.actionMessage = actionMessage;
			this.textColorId = textColorId;
		}

		public override string ToString () => "Snackbar: " + message + (actionMessage == null ? "" : " [" + actionMessage + "]");

		public partial class Builder : Java.Lang.Object {
			readonly Activity activity;
			string message, actionMessage;
			int textColorId;

			public Builder (Activity activity) { this.activity = activity; }

			public Builder WithMessage (string message)
			{
				this.message = message;
				return this;
			}

			public Builder WithActionMessage (string actionMessage)
			{
				this.actionMessage = actionMessage;
				return this;
			}

			public Builder WithTextColorId (int colorId)
			{
				textColorId = colorId;
				return this;
			}

			// One snackbar at a time: a new one replaces the one shown. The device shows it on the next screen.
			public SnackBar Show ()
			{
				var bar = new SnackBar (message, actionMessage, textColorId);
				var overlays = AndroidDevice.Phone.Current.Overlays;
				lock (overlays) {
					overlays.RemoveAll (o => o is SnackBar);
					overlays.Add (bar);
				}
				return bar;
			}
		}
	}
}
