/*
 * Launch screen that prepares the local database and prunes old data, then routes by saved state.
 * Stored credentials are loaded into ServiceHelper. A saved subscriptions flag sends the user to
 * the main feed, credentials without that flag go to the topic picker, and neither goes to the
 * account screen. Any exception while reading settings also falls back to the account screen.
 */
using Android.App;
using Android.OS;
using Zalreria.Data;
using Android.Preferences;
using UK.CO.Chrisjenx.Calligraphy;
using Xamarin.Facebook.AppEvents;

namespace Zalreria
{
	[Activity(Label = "XReader", Icon = "@drawable/icon", Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
	public class SplashActivity : Activity
	{
		Android.Gms.Analytics.Tracker tracker;

		protected override async void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			
			XReader app = (XReader)Application;							
			tracker = app.DefaultTracker;

			await Repository.InitializeDatabase();			  
			await Repository.DeleteOldData(100);

			try
			{
				string[] credentials = SettingsHelper.GetCredentials(this);
				bool subsSet = SettingsHelper.GetSubsSet(this);

				if (credentials != null)
				{
					ServiceHelper.EncryptedUsername = credentials[0];
					ServiceHelper.PasswordHash = credentials[1];

					if (subsSet)
					{
						StartActivity(typeof(MainActivity));
						return;
					}

					StartActivity(typeof(TopicsActivity));
					return;
				}

				if (subsSet)
				{
					StartActivity(typeof(MainActivity));
					return;
				}

				StartActivity(typeof(AccountActivity));
			}
			catch
			{
				StartActivity(typeof(AccountActivity));
			}
		}
						
		protected override void OnResume()
		{
			base.OnResume();
			// Runs on every resume, so app activation is logged each time the activity comes to
			// the foreground.
			AppEventsLogger.ActivateApp(this);
		}

		protected override void AttachBaseContext(Android.Content.Context @base)
		{
			base.AttachBaseContext(CalligraphyContextWrapper.Wrap(@base));
		}
	}
}
