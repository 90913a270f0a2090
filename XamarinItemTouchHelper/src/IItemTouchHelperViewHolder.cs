/*
 * Contract for view holders notified of item selection and clearing.
 */
namespace XamarinItemTouchHelper
{
    public interface IItemTouchHelperViewHolder
    {
        void OnItemSelected();
        void OnItemClear();
    }
}
