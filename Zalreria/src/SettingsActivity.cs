/*
 * Shows the settings screen: sets a layout with a frame, puts a new SettingsFragment in that frame
 * on every OnCreate, even one after rotation, and wraps the base context with Calligraphy.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using UK.CO.Chrisjenx.Calligraphy;
using Zalreria.Fragments;

namespace Zalreria
{
	// Hosts SettingsFragment, a framework PreferenceFragment, through the framework fragment manager.
	[Activity (Label = "XReader", Icon = "@drawable/icon", Theme = "@style/MaterialTheme")]
	public class SettingsActivity : AppCompatActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.settings_layout);

			FragmentManager.BeginTransaction ().Replace (Resource.Id.settingsFrame, new SettingsFragment ()).Commit ();
		}

		protected override void AttachBaseContext (Context @base)
		{
			base.AttachBaseContext (CalligraphyContextWrapper.Wrap (@base));
		}
	}
}
