/*
 * Turns scroll callbacks from an ObservableGridView into header moves by comparing each new offset
 * with the previous one, so only the direction of scrolling counts.
 */
using Android.Views;
using Com.Github.Solberen.Android.Observablescrollview;
using Xamarin.NineOldAndroids.Views;

namespace Zalreria.Code
{
	// Slides the header up by the toolbar's height while the grid scrolls down, and back while it
	// scrolls up, as NewsActivity.PageChangedListener does.
	public class ObservableScrollListener : Java.Lang.Object, IObservableScrollViewCallbacks
	{
		View toolbar;
		View header;
		/// <summary>
		/// Starts at the grid's current offset, so the first callback is compared with where the
		/// grid already was rather than with 0.
		/// </summary>
		int lastScrollY;

		public ObservableScrollListener (View toolbar, View header, ObservableGridView gridView)
		{
			this.toolbar = toolbar;
			this.header = header;
			lastScrollY = gridView.CurrentScrollY;
		}

		public void OnDownMotionEvent ()
		{
		}

		public void OnScrollChanged (int scrollY, bool firstScroll, bool dragging)
		{
			// An unchanged offset moves nothing, but it is still stored.
			if (scrollY > lastScrollY) {
				MoveHeader (-toolbar.Height);
			} else if (scrollY < lastScrollY) {
				MoveHeader (0);
			}
			lastScrollY = scrollY;
		}

		public void OnUpOrCancelMotionEvent (ScrollState scrollState)
		{
		}

		void MoveHeader (float translationY)
		{
			// Does nothing when the header already sits at the target, so repeated scrolls in one
			// direction don't restart the animation; otherwise any running animation is cancelled
			// before the new one starts.
			if (ViewHelper.GetTranslationY (header) != translationY) {
				ViewPropertyAnimator.Animate (header).Cancel ();
				ViewPropertyAnimator.Animate (header).TranslationY (translationY).SetDuration (200).Start ();
			}
		}
	}
}
