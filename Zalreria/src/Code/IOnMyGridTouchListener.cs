/*
 * Callback receiving a touched grid view and its feed item.
 */
using Android.Views;
using Zalreria.Data;

namespace Zalreria.Code
{
	public interface IOnMyGridTouchListener{
		void OnGridItemClick (View view, FeedItem clickedItem);
	}
}
