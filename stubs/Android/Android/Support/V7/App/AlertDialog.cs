// Stand-in for the support library's AlertDialog and its Builder (android.support.v7.app).
using Android.Content;

namespace Android.Support.V7.App {

	public partial class AlertDialog : Android.App.Dialog {
		internal AlertDialog (Context context) : base (context) { }

		public partial class Builder : Java.Lang.Object {
			readonly AlertDialog dialog;

			/// <summary>
			/// themeResId is ignored here; the support library styles the dialog with that theme.
			/// </summary>
			public Builder (Context context, int themeResId) { dialog = new AlertDialog (context); }

			public Builder SetTitle (string title) { dialog.Title = title; return this; }
			public Builder SetMessage (string message) { dialog.Message = message; return this; }
			public Builder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) => Button (text, DialogButtonType.Positive, listener);
			public Builder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) => Button (text, DialogButtonType.Negative, listener);
			public AlertDialog Create () => dialog;

			Builder Button (string text, DialogButtonType which, IDialogInterfaceOnClickListener listener)
			{
				dialog.Buttons.RemoveAll (b => b.which == (int) which);
				dialog.Buttons.Add ((text, (int) which, listener));
				return this;
			}
		}
	}
}
