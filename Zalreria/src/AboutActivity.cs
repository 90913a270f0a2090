/*
 * Shows the about layout and sets its build-number text to "Version " followed by the installed
 * package's version name. Before attaching, it wraps the base context with
 * CalligraphyContextWrapper.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using UK.CO.Chrisjenx.Calligraphy;

namespace Zalreria
{
	// The app's version name and the contact line.
	[Activity (Label = "XReader", Icon = "@drawable/icon", Theme = "@style/MaterialTheme")]
	public class AboutActivity : AppCompatActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.About);

			var tvBuildNumber = FindViewById<TextView> (Resource.Id.tvBuildNumber);
			// Flags of 0 ask for basic package info only, which already includes VersionName.
			tvBuildNumber.Text = "Version " + PackageManager.GetPackageInfo (PackageName, 0).VersionName;
		}

		protected override void AttachBaseContext (Context @base)
		{
			base.AttachBaseContext (CalligraphyContextWrapper.Wrap (@base));
		}
	}
}
