/*
 * Builds a tabbed screen whose three tabs each host a whole activity, shown left to right as
 * Search, Recommended and Add URL. OnCreateView inflates the layout, creates a
 * LocalActivityManager to run the tab activities and hands it to the TabHost. It then adds the tab
 * specs and recolors the tab strip through ChangeTheme.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace Zalreria.Fragments
{
    public class AddSubsFragment : Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.SubsTabHost, container, false);

            // Tabs whose content is an Intent need an activity manager, and DispatchCreate passes
            // the saved state on before any tab activity starts.
            LocalActivityManager manager = new LocalActivityManager(Activity, false);
            manager.DispatchCreate(savedInstanceState);

            TabHost tabHost = (TabHost)view.FindViewById(Resource.Id.Subscriptions_TabHost);
            TabHost.TabSpec spec1 = tabHost.NewTabSpec("Recommended");
            TabHost.TabSpec spec2 = tabHost.NewTabSpec("Search");
            TabHost.TabSpec spec3 = tabHost.NewTabSpec("Add URL");

            spec2.SetIndicator("Recommended");
			spec2.SetContent(new Intent(Activity, typeof(AddSubsActivity)));

            spec1.SetIndicator("Search");
            spec1.SetContent(new Intent(Activity, typeof(AddSubBySearchActivity)));

            spec3.SetIndicator("Add URL");
            spec3.SetContent(new Intent(Activity, typeof(AddSubByUrlActivity)));

            // Setup must come before AddTab, and the tabs must exist before ChangeTheme walks the
            // TabWidget's children.
            tabHost.Setup(manager);
            tabHost.AddTab(spec1);
            tabHost.AddTab(spec2);
            tabHost.AddTab(spec3);

            ChangeTheme(tabHost);

            return view;
        }

        private void ChangeTheme(TabHost tabHost)
        {
            // Each indicator set from a string holds the platform's title TextView.
            for (int i = 0; i < tabHost.TabWidget.ChildCount; i++)
            {
                tabHost.TabWidget.GetChildAt(i).SetBackgroundColor(Color.White);
                (tabHost.TabWidget.GetChildAt(i).FindViewById(Android.Resource.Id.Title) as TextView).SetTextColor(Color.Black);
            }
        }
    }
}
