/*
 * Signs a user in and routes them to the next screen. loginButton_Click checks that both fields
 * are filled, shows a modal progress dialog and authenticates through ServiceHelper. On success it
 * stores the credentials, then fetches the subscriptions stored on the service. If any exist, they
 * replace the local tables and MainActivity opens; otherwise TopicsActivity opens. Either launch
 * clears the back stack.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Zalreria.Data;
using Android.Util;
using Android.Support.V7.App;
using UK.CO.Chrisjenx.Calligraphy;

namespace Zalreria
{
    [Activity(Label = "XReader",
              Icon = "@drawable/icon",
              Theme = "@style/MaterialTheme")]
    public class LoginActivity : AppCompatActivity
    {
        EditText txtUsername, txtPassword;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Login);

            var loginButton = this.FindViewById<Button>(Resource.Id.loginButton);
            txtUsername = this.FindViewById<EditText>(Resource.Id.txtUsername);
            txtPassword = this.FindViewById<EditText>(Resource.Id.txtPassword);
            var tvSignUp = this.FindViewById<TextView>(Resource.Id.tvSignUp);

            loginButton.Click += loginButton_Click;
            tvSignUp.Click += tvSignUp_Click;
        }

        void tvSignUp_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(SignUpActivity));
        }

        async void loginButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUsername.Text))
            {
                AlertUser("Incomplete info", "Username cannot be empty");
                return;
            }

            if (string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                AlertUser("Incomplete info", "Password cannot be empty");
                return;
            }

            var dialog = new ProgressDialog(this, Resource.Style.AppCompatAlertDialogStyle);
            dialog.SetMessage("Authenticating. Please wait...");
            // Not cancelable, so the user cannot leave the dialog while the awaited calls run;
            // each branch below dismisses it before moving on.
            dialog.SetCancelable(false);
            dialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            dialog.Show();

            var authenticated = await ServiceHelper.Authenticate(txtUsername.Text, txtPassword.Text, false);
            if (authenticated)
            {
                // Saves the values ServiceHelper holds after authenticating, not the typed text,
                // so this must follow a successful Authenticate.
                SettingsHelper.SaveCredentials(ServiceHelper.EncryptedUsername, ServiceHelper.PasswordHash, this);
				((XReader)Application).DefaultTracker.Send(new Android.Gms.Analytics.HitBuilders.EventBuilder()
				                                           .SetCategory("Action")
				                                           .SetAction("Log in")
				                                           .Build());
                
                dialog.SetMessage("Authenticated! Checking if subscriptions have been set...");
                var subsJson = await ServiceHelper.GetSubscriptions();

                // A reply of the literal text "null" means no subscriptions are stored on the
                // service.
                if (subsJson != "null")
                {
                    // Order matters: tables are recreated empty, the parsed subscriptions are
                    // saved, then sorted positions are assigned to the saved rows.
                    await Repository.RecreateTables();
                    var subs = await NewsLoader.ProcessSubs(subsJson);
                    await Repository.SaveSubscriptions(subs);
                    await Repository.AssignSortedPositions();
                    // Records that subscriptions are set and which app version set them.
                    SettingsHelper.SaveSubsSet(true, this);
                    SettingsHelper.SaveAppVersion(this);
                    
                    dialog.Dismiss();
                    LaunchActivity(typeof(MainActivity));
                }
                else
                {
                    dialog.Dismiss();
                    LaunchActivity(typeof(TopicsActivity));
                }
            }
            else
            {
                dialog.Dismiss();
                AlertUser("Failure!", "Login failed. Please check your credentials and network connection and try again!");
            }
        }

        void AlertUser(string title, string message)
        {
            var alert = new Android.Support.V7.App.AlertDialog.Builder(this, Resource.Style.AppCompatAlertDialogStyle);
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetPositiveButton("OK", new Code.EmptyDialogClickListener());
            alert.Create().Show();
        }

        void LaunchActivity(Type type)
        {
            var intent = new Intent(this, type);
            // NewTask with ClearTask removes this activity and any beneath it, so Back from the
            // new screen does not return to login.
            intent.AddFlags(ActivityFlags.NewTask);
            intent.AddFlags(ActivityFlags.ClearTask);
            StartActivity(intent);
        }

        protected override void AttachBaseContext(Context @base)
        {
            // Wraps the context for the Calligraphy library so its font handling applies to this
            // activity's views.
            base.AttachBaseContext(CalligraphyContextWrapper.Wrap(@base));
        }
    }
}
