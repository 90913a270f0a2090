/*
 * Declares a support ListFragment; its OnCreate only forwards to the base class.
 */
using Android.OS;
using Android.Support.V4.App;

namespace Zalreria
{
	/// <summary>
	/// The fragment that contains all the news stories. This is in a ListFragment to save on elements and memory usage.
	/// (Unlike being in a LinearLayout)
	/// </summary>
	public class NewsListFragment : ListFragment
	{
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}
	}
}
