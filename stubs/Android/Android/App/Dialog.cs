// Stand-in for android.app.Dialog and ProgressDialog: shown in the device's overlays until dismissed; a button press calls its listener.
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Views;
using AndroidDevice;

namespace Android.App {

	public partial class Dialog : Java.Lang.Object, IDialogInterface {
		internal readonly Context Owner;
		internal string Title, Message;
		internal View Content;
		internal bool Cancelable = true;
		internal readonly List<(string text, int which, IDialogInterfaceOnClickListener listener)> Buttons = new List<(string, int, IDialogInterfaceOnClickListener)> ();
		internal System.Action Dismissed;

		internal Dialog (Context context) { Owner = context; }

		public void Show ()
		{
			lock (Phone.Current.Overlays)
				if (!Phone.Current.Overlays.Contains (this))
					Phone.Current.Overlays.Add (this);
		}

		public void Hide ()
		{
			lock (Phone.Current.Overlays)
				Phone.Current.Overlays.Remove (this);
		}

		public void Dismiss ()
		{
			Hide ();
			var d = Dismissed;
			Dismissed = null;
			d?.Invoke ();
		}

		public void SetCancelable (bool flag) => Cancelable = flag;
		/// <summary>
		/// Ignored in this stub; on Android it decides whether a touch outside the window cancels
		/// the dialog.
		/// </summary>
		public void SetCanceledOnTouchOutside (bool cancel) { }

		// A tap on a button: its listener hears which button, then the dialog closes.
		internal bool Press (string text)
		{
			foreach (var b in Buttons)
				if (b.text == text) {
					b.listener?.OnClick (this, b.which);
					Dismiss ();
					return true;
				}
			return false;
		}

		internal virtual string Kind => "dialog";

		public override string ToString ()
		{
			var s = new StringBuilder ("[" + Kind + "]");
			if (Title != null)
				s.Append (" \"" + Title + "\"");
			if (Message != null)
				s.Append ("\n  " + Message);
			if (Content != null)
				s.Append ("\n" + ScreenPrinter.Tree (Content, 1).TrimEnd ('\n'));
			if (Buttons.Count > 0) {
				s.Append ("\n ");
				foreach (var b in Buttons)
					s.Append (" [" + b.text + "]");
			}
			return s.ToString ();
		}
	}

	public partial class ProgressDialog : Dialog {
		public ProgressDialog (Context context, int theme) : base (context) { }

		public void SetMessage (string message) => Message = message;
		/// <summary>
		/// Ignored here; on Android it switches between the spinner and the horizontal bar.
		/// </summary>
		public void SetProgressStyle (ProgressDialogStyle style) { }

		internal override string Kind => "progress";
	}

	public enum ProgressDialogStyle {
		Spinner = 0,
	}
}
