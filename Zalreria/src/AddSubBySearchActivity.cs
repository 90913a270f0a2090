/*
 * Displays the AddSubBySearchLayout screen and nothing more: OnCreate inflates the layout but
 * wires no handlers or data to it.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Zalreria.Data;
using Zalreria.Code;
using Android.Util;

namespace Zalreria
{
	[Activity(Label = "My Activity")]
	public class AddSubBySearchActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.AddSubBySearchLayout);
		}
	}
}
