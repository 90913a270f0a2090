/*
 * Hosts a sliding side menu whose behind view holds a list fragment, then sets the menu's shadow,
 * offset, fade and touch mode.
 */
using Android.App;
using Android.OS;
using SlidingMenuSharp.App;
using SlidingMenuSharp;
using UK.CO.Chrisjenx.Calligraphy;

namespace Zalreria
{
	[Activity (Label = "My Activity")]			
	public class SlidingMenuTest : SlidingFragmentActivity
	{
		protected Android.Support.V4.App.ListFragment Frag;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			// set the Behind View
			SetBehindContentView (Resource.Layout.menu_frame);
			// Only a fresh start adds the fragment; after recreation the fragment manager has
			// already restored it into menu_frame, so it is looked up rather than added a second
			// time.
			if (savedInstanceState == null) {
				
				// do something on first creation
				Android.Support.V4.App.FragmentTransaction t = this.SupportFragmentManager.BeginTransaction ();
				Frag = new NewsListFragment();
				t.Replace (Resource.Id.menu_frame, Frag);
				t.Commit ();

			} else {
				Frag = (Android.Support.V4.App.ListFragment)SupportFragmentManager.FindFragmentById (Resource.Id.menu_frame);
			}


			// customize the SlidingMenu
			SlidingMenu.ShadowWidthRes = Resource.Dimension.shadow_width;
			SlidingMenu.BehindOffsetRes = Resource.Dimension.slidingmenu_offset;
			SlidingMenu.ShadowDrawableRes = Resource.Drawable.shadow;
			SlidingMenu.FadeDegree = 0.25f;
			// Fullscreen touch mode lets a swipe anywhere on the content open the menu.
			SlidingMenu.TouchModeAbove = TouchMode.Fullscreen;																				
			ActionBar.SetDisplayHomeAsUpEnabled (true);						
		}
	}
}
