/*
 * Builds the settings screen from one of two preference resources, chosen by whether credentials
 * are stored: log-in and sign-up entries when there are none, a log-out entry when there are some.
 * The about entry is wired on both screens. Choosing log-out shows a confirm dialog with this
 * fragment as its YES listener. OnClick then clears the stored and in-memory credentials, sends an
 * analytics event and restarts MainActivity in a fresh task.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Zalreria.Data;
using Zalreria.Code;
using Android.Gms.Analytics;

namespace Zalreria.Fragments
{
	public class SettingsFragment : Android.Preferences.PreferenceFragment, IDialogInterfaceOnClickListener
	{
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// Null credentials mean no account is signed in, so the login menu is loaded.
			if (SettingsHelper.GetCredentials(Activity) == null)
			{
				AddPreferencesFromResource (Resource.Menu.loginMenu);
				FindPreference("LOG_IN").PreferenceClick += new EventHandler<Preference.PreferenceClickEventArgs>(loginPref_PreferenceClick);
				FindPreference("CREATE_ACCOUNT").PreferenceClick += new EventHandler<Preference.PreferenceClickEventArgs>(signUpPref_PreferenceClick);
			}
			else
			{
				AddPreferencesFromResource (Resource.Menu.settings);
				FindPreference("LOG_OUT").PreferenceClick += new EventHandler<Preference.PreferenceClickEventArgs>(logoutPref_PreferenceClick);
			}
				
			// FindPreference returns null for an absent key, so ABOUT_APP has to exist in both
			// resources.
			FindPreference("ABOUT_APP").PreferenceClick += new EventHandler<Preference.PreferenceClickEventArgs>(aboutPref_PreferenceClick);
		}	

		void loginPref_PreferenceClick (object sender, Preference.PreferenceClickEventArgs e)
		{
			Activity.StartActivity(typeof(LoginActivity));
		}

		void signUpPref_PreferenceClick (object sender, Preference.PreferenceClickEventArgs e)
		{
			Activity.StartActivity(typeof(SignUpActivity));
		}
		
		void logoutPref_PreferenceClick (object sender, Preference.PreferenceClickEventArgs e)
		{
			ShowOptionsDialog("Confirm log out",
				"Are you sure you would like to log out from your XReader account? Content will no longer be synchronized accross devices");			
		}

		void aboutPref_PreferenceClick (object sender, Preference.PreferenceClickEventArgs e)
		{
			Activity.StartActivity(typeof(AboutActivity));
		}

		void ShowOptionsDialog(string title, string message) 
		{
			var alertDialog = new Android.Support.V7.App.AlertDialog.Builder(Activity, Resource.Style.dialog);
			
			alertDialog.SetTitle (title);
			alertDialog.SetMessage (message);
			
			// The fragment itself is the YES listener, so OnClick runs only when the user
			// confirms.
			alertDialog.SetPositiveButton ("YES", this);
			alertDialog.SetNegativeButton ("NO", new EmptyDialogClickListener ());
			
			Dialog dialog = alertDialog.Create ();
			dialog.Show ();
		}
		
		/// <summary>
		/// The which argument isn't checked because this listener is only attached to the positive
		/// button.
		/// </summary>
		public void OnClick(IDialogInterface dialog, int which)
		{				
			// Clears both the saved credentials and the static copies in ServiceHelper, so no
			// request reuses the old login.
			SettingsHelper.SaveCredentials(null, null, Activity);
			ServiceHelper.EncryptedUsername = null;
			ServiceHelper.PasswordHash = null;

			var app = (XReader)Activity.Application; 
			Tracker t = app.DefaultTracker; 
			t.Send(new Android.Gms.Analytics.HitBuilders.EventBuilder()
				.SetCategory("Action")
				.SetAction("Log out")
				.Build());	

			LaunchActivity(typeof(MainActivity));
		}	

		void LaunchActivity (Type type)	
		{
			Intent intent = new Intent(Activity, type);
	        // NewTask together with ClearTask empties the back stack, so Back can't return to the
	        // signed-in screens.
	        intent.AddFlags (ActivityFlags.NewTask);
			intent.AddFlags (ActivityFlags.ClearTask);
			Activity.StartActivity (intent);
		}
	}
}
