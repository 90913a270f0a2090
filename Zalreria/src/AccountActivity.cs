/*
 * Inflates account_layout and attaches one click handler to each of three buttons. Each handler
 * only starts another activity and never finishes this one, so leaving that activity returns here.
 * The base context is wrapped by CalligraphyContextWrapper before it is attached.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using UK.CO.Chrisjenx.Calligraphy;

namespace Zalreria
{
	// First-run screen: log in, create an account, or go on without one to the topics.
	[Activity (Label = "XReader", Icon = "@drawable/icon", Theme = "@style/MaterialTheme")]
	public class AccountActivity : AppCompatActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.account_layout);

			// Handlers must be attached after SetContentView, because FindViewById searches the
			// inflated layout. An ID that is missing from it gives null, and subscribing to Click
			// then throws.
			FindViewById (Resource.Id.btnLogin).Click += btnLogin_Click;
			FindViewById (Resource.Id.btnCreateUser).Click += btnCreateUser_Click;
			FindViewById (Resource.Id.skipButton).Click += skipButton_Click;
		}

		void btnLogin_Click (object sender, EventArgs e)
		{
			StartActivity (typeof(LoginActivity));
		}

		void btnCreateUser_Click (object sender, EventArgs e)
		{
			StartActivity (typeof(SignUpActivity));
		}

		void skipButton_Click (object sender, EventArgs e)
		{
			StartActivity (typeof(TopicsActivity));
		}

		protected override void AttachBaseContext (Context @base)
		{
			// Wrapping happens before the base attaches the context, so views inflated later use
			// the wrapped context.
			base.AttachBaseContext (CalligraphyContextWrapper.Wrap (@base));
		}
	}
}
