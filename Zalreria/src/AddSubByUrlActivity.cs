/*
 * Displays the AddSubByUrlLayout screen only; OnCreate sets the layout and attaches no handlers or
 * data.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace Zalreria
{
	[Activity(Label = "My Activity")]
	public class AddSubByUrlActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.AddSubByUrlLayout);
		}
	}
}
