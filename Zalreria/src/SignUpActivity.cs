/*
 * Collects a username, password, repeated password and email, checks them locally, then posts a
 * JSON user record with a hashed password to the account service. The click handler runs the
 * checks in order and stops at the first failure with a dialog, so only input that passes every
 * check reaches the network call, behind a non-cancelable spinner. On the service's success reply
 * it stores the encrypted username and password hash in ServiceHelper's static fields and in saved
 * settings. It then recreates the local tables and opens the topic picker as a fresh task.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using UK.CO.Chrisjenx.Calligraphy;
using Android.Content;
using Android.Widget;
using Zalreria.Code;
using Zalreria.Data;
using Android.Gms.Analytics.HitBuilders;

namespace Zalreria
{
	[Activity(Label = "XReader", Icon = "@drawable/icon", Theme = "@style/MaterialTheme")]
	public class SignUpActivity : AppCompatActivity
	{
		private EditText txtUsername;
		private EditText txtPassword;
		private EditText txtEmail;
		private EditText txtRepeatPassword;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.signup);

			txtUsername = (EditText) FindViewById(Resource.Id.txtUsername);
			txtPassword = (EditText) FindViewById(Resource.Id.txtPassword);
			txtRepeatPassword = (EditText) FindViewById(Resource.Id.txtRepeatPassword);
			txtEmail = (EditText) FindViewById(Resource.Id.txtEmail);

			FindViewById(Resource.Id.btnSignUp).Click += signUpButton_Click;
		}

		private async void signUpButton_Click(object sender, EventArgs e)
		{
			// Length is measured after trimming, so "  abc  " counts as 3 and is rejected; the
			// trimmed form is also the one that gets sent.
			if (txtUsername.Text.Trim().Length < 6)
			{
				AlertUser("Incomplete info", "Username must contain at least 6 characters");
				return;
			}

			// Runs on the trimmed text, so only inner spaces fail here; leading and trailing ones
			// were already dropped.
			if (txtUsername.Text.Trim().Contains(" "))
			{
				AlertUser("Invalid info", "Username cannot contain spaces");
				return;
			}

			// The password is not trimmed, so spaces count toward the 6 characters and go into the
			// hash as typed.
			if (txtPassword.Text.Length < 6)
			{
				AlertUser("Incomplete info", "Password must contain at least 6 characters");
				return;
			}

			if (!txtPassword.Text.Equals(txtRepeatPassword.Text))
			{
				AlertUser("Invalid info", "The password and repeated password do not match");
				return;
			}

			if (!txtEmail.Text.Contains("@") || !txtEmail.Text.Contains("."))
			{
				AlertUser("Invalid info", "The email address provided is invalid");
				return;
			}

			User user = new User();
			user.Username = txtUsername.Text.Trim();
			user.Password = ServiceHelper.GetHash(txtPassword.Text);
			user.Email = txtEmail.Text.Trim();

			ProgressDialog dialog = new ProgressDialog(this, Resource.Style.AppCompatAlertDialogStyle);
			dialog.SetMessage("Creating user. Please wait...");
			dialog.SetCancelable(false);
			dialog.SetProgressStyle(ProgressDialogStyle.Spinner);
			dialog.Show();


			string json = JSONHelper.SerializeJSON(user);

			string response = string.Empty;
			try
			{
				response = await ServiceHelper.CreateUser(json);
			}
			catch (Exception)
			{
				dialog.Dismiss();
				AlertUser("Failure!", "Failed to fetch data. Please check your network connection and try again");
				return;
			}

			// The service replies with a JSON string literal, so the expected values include the
			// surrounding quotes.
			if (response == "\"Successful\"")
			{
				((XReader)Application).DefaultTracker.Send(new EventBuilder()
					.SetCategory("Action")
					.SetAction("Create account")
					.Build());

				ServiceHelper.EncryptedUsername = ServiceHelper.Encrypt(txtUsername.Text.Trim(), true);
				ServiceHelper.PasswordHash = ServiceHelper.GetHash(txtPassword.Text);

				SettingsHelper.SaveCredentials(ServiceHelper.EncryptedUsername, ServiceHelper.PasswordHash, this);

				// This is awaited before navigation, so the topic picker opens only after the
				// local tables have been rebuilt for the new account.
				await Repository.RecreateTables();
				dialog.Dismiss();
				LaunchActivity(typeof(TopicsActivity));
			}
			else if (response == "\"Username existing\"")
			{
				dialog.Dismiss();
				AlertUser("Conflict!", "Failed to create account. The selected username already belongs to another user");
			}
			else
			{
				dialog.Dismiss();
				AlertUser("Failure!", "Failed to create account. Please try again");
			}
		}

		private void AlertUser(string title, string message)
		{
			var alert = new Android.Support.V7.App.AlertDialog.Builder(this, Resource.Style.AppCompatAlertDialogStyle);
			alert.SetTitle(title);
			alert.SetMessage(message);
			alert.SetPositiveButton("OK", new EmptyDialogClickListener());
			alert.Create().Show();
		}

		private void LaunchActivity(Type type)
		{
			Intent intent = new Intent(this, type);
			// NewTask combined with ClearTask empties the back stack, so pressing Back on the next
			// screen does not return to sign-up.
			intent.AddFlags(ActivityFlags.NewTask);
			intent.AddFlags(ActivityFlags.ClearTask);
			StartActivity(intent);
		}
	}
}
