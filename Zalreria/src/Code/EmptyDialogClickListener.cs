using Android.Content;

namespace Zalreria.Code
{
	// Does nothing: the dialog closes by itself when one of its buttons is pressed.
	public class EmptyDialogClickListener : Java.Lang.Object, IDialogInterfaceOnClickListener
	{
		public void OnClick (IDialogInterface dialog, int which)
		{
		}
	}
}
