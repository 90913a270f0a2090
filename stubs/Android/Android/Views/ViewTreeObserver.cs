// Stand-in for android.view.ViewTreeObserver: tells its global layout listeners, on the main thread, when the view is laid out.
using System.Collections.Generic;

namespace Android.Views {

	public partial class ViewTreeObserver : Java.Lang.Object {
		readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener> ();
		bool scheduled;

		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener)
		{
			listeners.Add (listener);
			Schedule ();
		}

		public void RemoveGlobalOnLayoutListener (IOnGlobalLayoutListener victim) => listeners.Remove (victim);

		internal void Schedule ()
		{
			if (!scheduled) {
				scheduled = true;
				AndroidDevice.MainThread.Post (Dispatch);
			}
		}

		internal void Dispatch ()
		{
			scheduled = false;
			foreach (var listener in listeners.ToArray ())
				listener.OnGlobalLayout ();
		}

		public interface IOnGlobalLayoutListener : Android.Runtime.IJavaObject {
			void OnGlobalLayout ();
		}
	}
}
