// Java-side stand-in for the observable views (ObservableWebView, ObservableGridView, ObservableScrollView): a vertical scroll
// position that follows scrollVerticallyTo and finger drags (onTouchEvent), reported to the callbacks object.
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace JavaSide.ObservableScrollView {

	abstract class ObservableView {
		IntPtr callbacks, touchInterceptionViewGroup;
		int scrollY, scrollYAtDown;
		float fingerYAtDown;
		bool dragging, firstScroll;

		protected View Peer => Java.Lang.Object.GetObject<View> (Handles.Of (this), JniHandleOwnership.DoNotTransfer);

		[JavaMember ("getCurrentScrollY")]
		int GetCurrentScrollY () => scrollY;

		[JavaMember ("setScrollViewCallbacks")]
		void SetScrollViewCallbacks (IntPtr callbacks) => this.callbacks = callbacks;

		// The parent that takes touches over once a drag leaves this view; a drag here never leaves it.
		[JavaMember ("setTouchInterceptionViewGroup")]
		void SetTouchInterceptionViewGroup (IntPtr viewGroup) => touchInterceptionViewGroup = viewGroup;

		[JavaMember ("scrollVerticallyTo")]
		void ScrollVerticallyTo (int y) => ScrollTo (y);

		// A finger on the view (MotionEvent TouchAction 0 down, 1 up, 2 move, 3 cancel; TouchY where the finger is): moving
		// it up scrolls the content on; when it lifts, the callbacks hear whether the content went up, down or stayed.
		[JavaMember ("onTouchEvent", "(Landroid/view/MotionEvent;)Z")]
		bool OnTouchEvent (MotionEvent e)
		{
			switch (e.TouchAction) {
			case 0:
				dragging = firstScroll = true;
				fingerYAtDown = e.TouchY;
				scrollYAtDown = scrollY;
				Report ("onDownMotionEvent", "()V");
				break;
			case 2:
				ScrollTo (Math.Max (0, scrollYAtDown + (int) (fingerYAtDown - e.TouchY)));
				break;
			default:
				dragging = firstScroll = false;
				var state = scrollY > scrollYAtDown ? ScrollState.Up : scrollY < scrollYAtDown ? ScrollState.Down : ScrollState.Stop;
				Report ("onUpOrCancelMotionEvent", "(Lcom/github/solberen/android/observablescrollview/ScrollState;)V", Handles.Of (state));
				break;
			}
			return true;
		}

		void ScrollTo (int y)
		{
			if (y == scrollY)
				return;
			scrollY = y;
			Peer.ScrollTo (0, y);
			Report ("onScrollChanged", "(IZZ)V", y, firstScroll, dragging);
			firstScroll = false;
		}

		void Report (string name, string signature, params object [] args)
		{
			if (callbacks != IntPtr.Zero)
				Jni.Call (callbacks, name, signature, args);
		}

		[JavaMember ("onSaveInstanceState")]
		SavedState OnSaveInstanceState () => new SavedState { ScrollY = scrollY, SuperState = SuperState () };

		[JavaMember ("onRestoreInstanceState")]
		void OnRestoreInstanceState (object state)
		{
			if (state is not SavedState saved)
				return;
			scrollY = saved.ScrollY;
			Peer.ScrollTo (0, scrollY);
			RestoreSuperState (saved.SuperState);
		}

		protected virtual Java.Lang.Object SuperState () => null;
		protected virtual void RestoreSuperState (Java.Lang.Object state) { }
	}

	[JavaClass ("android/view/View$BaseSavedState", "android/os/Parcelable")]
	sealed class SavedState {
		internal int ScrollY;
		internal Java.Lang.Object SuperState;
	}

	[JavaClass ("com/github/solberen/android/observablescrollview/ObservableWebView", "android/webkit/WebView", "com/github/solberen/android/observablescrollview/Scrollable")]
	sealed class ObservableWebView : ObservableView {
	}

	[JavaClass ("com/github/solberen/android/observablescrollview/ObservableScrollView", "android/widget/ScrollView", "com/github/solberen/android/observablescrollview/Scrollable")]
	sealed class ObservableScrollView : ObservableView {
	}

	// Its saved state also carries the grid's own (the first visible item).
	[JavaClass ("com/github/solberen/android/observablescrollview/ObservableGridView", "android/widget/GridView", "com/github/solberen/android/observablescrollview/Scrollable")]
	sealed class ObservableGridView : ObservableView {
		protected override Java.Lang.Object SuperState () => (Java.Lang.Object) ((AbsListView) Peer).OnSaveInstanceState ();
		protected override void RestoreSuperState (Java.Lang.Object state) => ((AbsListView) Peer).OnRestoreInstanceState ((Android.OS.IParcelable) state);
	}
}
