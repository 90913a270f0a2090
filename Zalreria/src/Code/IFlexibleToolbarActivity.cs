/*
 * Declares the single toolbar-showing call an activity provides.
 */
using Zalreria.Code;

namespace Zalreria.Code
{
	public interface IFlexibleToolbarActivity
	{
		void ShowToolBar ();
	}
}
