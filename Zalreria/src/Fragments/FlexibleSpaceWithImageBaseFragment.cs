/*
 * Base for fragments that react to a scrollable view with id scrollView. The scroll callbacks pass
 * each new scrollY to the subclass's UpdateFlexibleSpace, and helpers set an initial scroll
 * position through the arguments or move the scroll view directly. The view-based helpers do
 * nothing while the fragment has no view.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Com.Github.Solberen.Android.Observablescrollview;

namespace Zalreria.Fragments
{
    public abstract class FlexibleSpaceWithImageBaseFragment : Fragment, IObservableScrollViewCallbacks
    {
        public static string ARG_SCROLL_Y = "ARG_SCROLL_Y";

        /// <summary>
        /// Called to update Flexible Space.
        /// This method will be called when the Scrollable's scrollY is changed.
        /// </summary>
        /// <param name="scrollY">scrollY</param>
        protected abstract void UpdateFlexibleSpace(int scrollY, View view);

        /// <summary>
        /// A negative scrollY is ignored and leaves any existing Arguments unchanged; otherwise the
        /// arguments are replaced by a new bundle holding only this value.
        /// </summary>
        public void SetArguments(int scrollY)
        {
            if (0 <= scrollY)
            {
                Bundle args = new Bundle();
                args.PutInt(ARG_SCROLL_Y, scrollY);
                Arguments = args;
            }
        }

        /// <summary>
        /// Does nothing until the fragment's view exists and contains the scroll view.
        /// </summary>
        public void setScrollY(int scrollY, int threshold)
        {
            View view = View;
            if (view == null)
            {
                return;
            }

            IScrollable scrollable = (IScrollable)view.FindViewById(Resource.Id.scrollView);
            if (scrollable == null)
            {
                return;
            }

            scrollable.ScrollVerticallyTo(scrollY);
        }

        protected virtual void UpdateFlexibleSpace(int scrollY)
        {
            UpdateFlexibleSpace(scrollY, View);
        }

        public void OnDownMotionEvent()
        {
        }

        /// <summary>
        /// Only scroll changes are forwarded; down, up and cancel events are ignored.
        /// </summary>
        public void OnScrollChanged(int scrollY, bool firstScroll, bool dragging)
        {
            if (View == null)
                return;

            UpdateFlexibleSpace(scrollY, View);
        }

        public void OnUpOrCancelMotionEvent(ScrollState scrollState)
        {
        }

        protected IScrollable Scrollable
        {
            get
            {
                var view = View;
                return view != null ? (IScrollable)view.FindViewById(Resource.Id.scrollView) : null;
            }
        }
    }
}
