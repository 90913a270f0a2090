/*
 * Contract for an adapter that receives item move requests between two positions and item dismiss
 * requests at a single position.
 */
namespace XamarinItemTouchHelper
{
    // http://android-developers.blogspot.co.uk/2014/12/material-design-on-android-recyclerview.html
    // http://code.tutsplus.com/tutorials/android-5-create-an-app-like-google-keep-part-1--cms-24291
    public interface IItemTouchHelperAdapter
    {
        bool OnItemMove(int fromPosition, int toPosition);
        void OnItemDismiss(int position);
    }
}
