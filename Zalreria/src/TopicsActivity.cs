/*
 * Lets the user pick news topics from a multi-select grid, turns the picks into source identifiers
 * taken from a bundled XML list, and registers them with the service. The grid switches each tile
 * between color and grayscale and shows Next only while something is checked. On Next, each
 * checked position indexes the topics array, and every loaded source of that category is
 * URL-encoded into the id list. Signed-out users get subscriptions resolved from the ids directly;
 * signed-in users first add them to their account, then fetch the account's list. Both paths save
 * the subscriptions locally, mark them as set and open the main screen with a cleared task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Github.Mrengineer13.Snackbar;
using Zalreria.Adapters;
using Zalreria.Data;
using Android.Gms.Analytics.HitBuilders;
using UK.CO.Chrisjenx.Calligraphy;
using Zalreria.Code;
using System.IO;
using Telephony = Android.Telephony;

namespace Zalreria
{
	[Activity(Label = "XReader", Icon = "@drawable/icon", NoHistory = true, Theme = "@style/MaterialTheme")]			
	public class TopicsActivity : AppCompatActivity
	{
		/// <summary>
		/// Order matters: a grid position is used as an index into this array, so the array must
		/// match the adapter's tile order.
		/// </summary>
		private string[] topics = new []{ "News", "Business", "Tech", "Auto", "Science", "Entertainment", "Photo & Design", "Sports", "Life", "Food & Drink", "Travel" };
		private List<Subscription> Subbies;
		private GridView gridView;
		private ImageButton nextButton;

		protected override async void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.topics);

			Android.Support.V7.Widget.Toolbar toolbar = FindViewById(Resource.Id.toolbar).JavaCast<Android.Support.V7.Widget.Toolbar>();
			toolbar.SetContentInsetsAbsolute(0, 0);
			SetSupportActionBar(toolbar);

			gridView = (GridView) FindViewById(Resource.Id.grdView);
			gridView.NumColumns = Resources.GetInteger(Resource.Integer.width_ratio);
			gridView.ChoiceMode = ChoiceMode.Multiple;
			gridView.Adapter = new SelectTopicsAdapter(this);
			gridView.ItemClick += gridView_ItemClick;

			nextButton = (ImageButton) FindViewById(Resource.Id.btnNext);
			nextButton.Visibility = ViewStates.Gone;
			nextButton.Click += nextButton_Click;

			// Loaded after the grid is wired up, so Subbies stays null until the raw resource is
			// parsed; a tap on Next before then loads it itself.
			Subbies = await SubsFromFile(topics);
		}

		protected override void AttachBaseContext(Context @base)
		{
			base.AttachBaseContext(CalligraphyContextWrapper.Wrap(@base));
		}

		private async void nextButton_Click(object sender, EventArgs e)
		{
			SparseBooleanArray checkedArray = gridView.CheckedItemPositions;
			// CheckedItemPositions keeps a false entry for a tile that was checked and then
			// unchecked, so a non-empty array is not enough; some entry must be true.
			if (checkedArray.IndexOfValue(true) < 0)
			{
				AlertUser("At least one topic must be selected in order to proceed!");
				return;
			}

			if (Subbies == null)
				Subbies = await SubsFromFile(topics);

			List<string> ids = new List<string>();
			for (int i = 0; i < checkedArray.Size(); i++)
			{
				// Skips positions whose entry is present but now false, meaning tiles the user
				// unchecked again.
				if (!gridView.IsItemChecked(checkedArray.KeyAt(i))) continue;
				string topic = topics[checkedArray.KeyAt(i)];
				// Example: with "Tech" checked, every loaded Subscription whose Category is "Tech"
				// contributes its UniqueId, URL-encoded.
				var topicIds = Subbies.Where(x => x.Category == topic).Select(x => WebUtility.UrlEncode(x.UniqueId));
				ids.AddRange(topicIds);
			}

			var dialog = new ProgressDialog(this, Resource.Style.AppCompatAlertDialogStyle);
			dialog.SetMessage("Please wait");
			dialog.SetCancelable(false);
			dialog.SetProgressStyle(ProgressDialogStyle.Spinner);
			dialog.Show();

			if (string.IsNullOrEmpty(ServiceHelper.EncryptedUsername)) //not signed in
			{
				string subsJson = await ServiceHelper.GetSubsAlt(JSONHelper.SerializeJSON(ids));															  
				// A reply is accepted only if it starts like a JSON array; null or anything else
				// is treated as a network failure.
				if (subsJson == null || !subsJson.StartsWith("["))
				{
					dialog.Dismiss();
					AlertUser("Failed to set news sources. Please check your network connection and try again");
					return;
				}

				var subs = await NewsLoader.ProcessSubs(subsJson);
				await Repository.SaveSubscriptions(subs);
				// Both paths assign sorted positions and save the app version.
				await Repository.AssignSortedPositions();
				SettingsHelper.SaveSubsSet(true, this);
				SettingsHelper.SaveAppVersion(this);
				dialog.Dismiss();

				((XReader)Application).DefaultTracker.Send(new EventBuilder()
					.SetCategory("Action")
					.SetAction("Subscriptions set")
					.SetLabel("Without account")
					.Build());

				LaunchActivity(typeof(MainActivity));
			}
			else
			{
				// The account's list is fetched only after the add reports success; a false result
				// stops here with an alert.
				bool success = await ServiceHelper.AddSubscriptions(ids);
				if (success)
				{
					string subsJson = await ServiceHelper.GetSubscriptions();										      
					if (subsJson == null || !subsJson.StartsWith("["))
					{
						dialog.Dismiss();
						AlertUser("Failed to set news sources. Please check your network connection and try again");
						return;
					}

					var subs = await NewsLoader.ProcessSubs(subsJson);
					await Repository.SaveSubscriptions(subs);
					await Repository.AssignSortedPositions();
					SettingsHelper.SaveSubsSet(true, this);
					SettingsHelper.SaveAppVersion(this);
					dialog.Dismiss();

					((XReader)Application).DefaultTracker.Send(new EventBuilder()
						.SetCategory("Action")
						.SetAction("Subscriptions set")
						.SetLabel("With account")
						.Build());

					LaunchActivity(typeof(MainActivity));
				}
				else
				{
					dialog.Dismiss();
					AlertUser("Failed to add news sources. Please check your network connection and try again");
				}
			}									
		}

		void gridView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			var grid = sender as GridView;

			// The tile root is cast to FrameLayout, so the adapter's item layout must have one at
			// its root with imgSelectTopic inside it.
			ImageView imgView = (ImageView) ((e.View as FrameLayout).FindViewById(Resource.Id.imgSelectTopic));
			
			// By the time ItemClick fires, the grid has already toggled the check state, so a tile
			// that is now checked gets its color back and an unchecked one is grayed.
			if (grid.IsItemChecked(e.Position))
			{
				imgView.ClearColorFilter();
			}
			else
			{
				SetMonochrome(imgView);
			}

			var checkedItems = grid.CheckedItemPositions;
			int checkedItemsCount = checkedItems.Size();

			// As in the Next handler, visibility follows whether any true entry remains, not the
			// size of the array.
			if (checkedItems.IndexOfValue(true) < 0)
			{
				nextButton.Visibility = ViewStates.Gone;
			}
			else
			{
				nextButton.Visibility = ViewStates.Visible;
			}
		}

		private void LaunchActivity(Type type)
		{
			Intent intent = new Intent(this, type);
			intent.AddFlags(ActivityFlags.NewTask);
			intent.AddFlags(ActivityFlags.ClearTask);
			StartActivity(intent);
		}

		private void AlertUser(string message)
		{							   
			new SnackBar.Builder(this).WithMessage(message).WithActionMessage("OK").WithTextColorId(Resource.Color.nav_bar).Show();						  
		}

		private void SetMonochrome(ImageView iv)
		{
			float brightness = 10;

			// Each of the red, green and blue outputs is the equal-weighted sum of the three
			// inputs plus brightness, which gives gray; alpha passes through unchanged.
			ColorMatrixColorFilter filter = new ColorMatrixColorFilter(new float[]
				{
				    0.33f, 0.33f, 0.33f, 0, brightness,
				    0.33f, 0.33f, 0.33f, 0, brightness,
				    0.33f, 0.33f, 0.33f, 0, brightness,
				    0, 0, 0, 1, 0
			    });
			iv.SetColorFilter(filter);
		}
		
		/// <summary>
		/// For each category, collects that category's general sources (those with no Country
		/// attribute). When a supported country is detected, it also collects the sources tagged
		/// with that country. Names are ranked country first, then general, with each list
		/// de-duplicated separately, and only sources whose name is among the first 10 ranked names
		/// are kept. Example: 3 country names and 12 general names give the 3 country names plus
		/// the first 7 general ones. A name in both lists takes two of the 10 slots, and every
		/// Subscription carrying a kept name is returned.
		/// </summary>
		private async Task<List<Subscription>> SubsFromFile(string[] categories)
		{
			var country = GetDeviceCountry();
			var countries = new string[] {country, ""};

			List<Subscription> subs = new List<Subscription>();
			string xml;
			using (var sr = new StreamReader(Resources.OpenRawResource(Resource.Raw.DefaultSubs)))
				xml = await sr.ReadToEndAsync();
			XDocument xdoc = XDocument.Parse(xml);

			foreach (var cat in categories)
			{
				var subList = new List<Subscription>();
				Random rand = new Random();

				var generalSubs = xdoc.Element("Subscriptions").Elements("Subscription")
				            .Where(x => x.Attribute("Category").Value == cat && x.Attribute("Country") == null)
				            .Select(x => new Subscription
					        {
							    Name = x.Attribute("Name").Value,
							    UniqueId = x.Attribute("Link").Value,
							    Subscribed = false,
							    Category = cat
					        });

				subList = generalSubs.ToList();

				var firstPicks = new List<string>();
				// An empty country skips the country-specific sources, so only general ones
				// compete for the 10 slots.
				if (!string.IsNullOrEmpty(country))
				{
					var countrySubs = xdoc.Element("Subscriptions").Elements("Subscription")
					              .Where(x => x.Attribute("Category").Value == cat && x.Attribute("Country") != null && x.Attribute("Country").Value == country)
					              .Select(x => new Subscription
										  {
											  Name = x.Attribute("Name").Value,
											  UniqueId = x.Attribute("Link").Value,
											  Subscribed = false,
											  Category = cat
											  
										  });
					subList.AddRange(countrySubs);
					// Enumerating countrySubs again builds fresh Subscription objects; only the
					// names are used, so that is harmless.
					firstPicks = countrySubs.Select(x => x.Name).Distinct().ToList();
				}

				firstPicks.AddRange(generalSubs.Select(x => x.Name).Distinct().ToList());

				IEnumerable<string> firstNames = firstPicks.Take(10);

				var picked = subList.Where(x => firstNames.Contains(x.Name));
				subs.AddRange(picked);
			}

			return subs;
		}

		/// <summary>
		/// Prefers the SIM country; the network country is tried only when the SIM has no
		/// two-letter code and the phone is not CDMA. Only three codes map to a name: for example,
		/// a SIM code "UG" becomes "ug" and returns "Uganda". Any other code, a missing value or an
		/// exception gives an empty string, which SubsFromFile treats as no country.
		/// </summary>
		private string GetDeviceCountry()
		{
			string res = null;
			try
			{
				var tm = (Telephony.TelephonyManager)GetSystemService(TelephonyService);
				var countryIso = tm.SimCountryIso;
				if (countryIso != null && countryIso.Length == 2)
				{
					res = countryIso.ToLower();
				}
				else if (tm.PhoneType != Telephony.PhoneType.Cdma)
				{
					countryIso = tm.NetworkCountryIso;
					if (countryIso != null && countryIso.Length == 2)
						res = countryIso.ToLower();
				}
			}
			catch (Exception ex)
			{
				return string.Empty;
			}

			if (res == null)
				return string.Empty;

			switch (res)
			{
				case "tz":
					return "Tanzania";
				case "ug":
					return "Uganda";
				case "in":
					return "India";
			}

			return string.Empty;
		}
	}
}
