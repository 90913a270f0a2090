// Stand-in for android.content.DialogInterface: a dialog and its button listener.
namespace Android.Content {

	public partial interface IDialogInterface : Android.Runtime.IJavaObject {
	}

	public partial interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject {
		void OnClick (IDialogInterface dialog, int which);
	}

	public enum DialogButtonType {
		Negative = -2,
		Positive = -1,
	}
}
