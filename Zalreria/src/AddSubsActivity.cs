/*
 * Shows a catalogue of recommended feeds, grouped by topic under sticky headers, and lets the user
 * narrow it with search text or subscribe by URL. SubsFromFile builds the catalogue from a raw XML
 * resource. It keeps only entries that suit the device's country and marks those whose link is
 * already saved in the Repository. OnUrlReceived, reached through IUrlReceiver, handles a URL in
 * one of two ways. If the URL is in the catalogue, it subscribes by name through NewsLoader.
 * Otherwise it registers the URL through ServiceHelper, fetches and saves the feed's details, then
 * sends a "REFRESHSUBS" broadcast.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Newtonsoft.Json.Linq;
using Android.Telephony;
using System.Xml.Linq;
using UK.CO.Chrisjenx.Calligraphy;
using Android.Gms.Analytics.HitBuilders;
using Android.Content;
using Com.Zenrirel.Widget.Stickygridheaders;
using Zalreria.Data;
using Zalreria.Fragments;
using Zalreria.Adapters;
using Zalreria.Code;

namespace Zalreria
{
	[Activity (Label = "XReader", Icon="@drawable/icon", Theme="@style/MaterialTheme")]			
	public class AddSubsActivity : AppCompatActivity, IUrlReceiver
	{
		/// <summary>
		/// The order of this array sets the order of the grid's sections, and SubsFromFile reads
		/// only these categories, so catalogue entries in any other category never appear.
		/// </summary>
		string[] topics = new string[] { "News", "Business", "Tech", "Auto", "Science", "Entertainment", "Photo & Design", "Sports", "Life", "Food & Drink", "Travel" };
		StickyGridHeadersGridView gridView;
		/// <summary>
		/// allSubs is the full catalogue, used for UniqueId lookups; subs is the copy the adapter
		/// shows and the search filters.
		/// </summary>
		List<Subscription> allSubs = new List<Subscription>();
		List<Subscription> subs = new List<Subscription>();
		RecommendedSubsAdapter adapter;

		/// <summary>
		/// Because this is async void, the grid stays empty until the XML and database reads
		/// finish; a search or URL that arrives earlier works on the empty starting lists.
		/// </summary>
		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.AddSubscriptionsLayout);

			var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
			toolbar.SetContentInsetsAbsolute(0, 0);
			SetSupportActionBar(toolbar);
			SupportActionBar.SetDisplayShowTitleEnabled(false);
			SupportActionBar.SetDisplayShowHomeEnabled(false);

			gridView = FindViewById<StickyGridHeadersGridView> (Resource.Id.grid_view);		
			gridView.NumColumns = Resources.GetInteger(Resource.Integer.num_columns);
			gridView.SetAreHeadersSticky (true);

			allSubs = await SubsFromFile (topics);
			// ToList gives the adapter its own list, separate from allSubs.
			subs = allSubs.ToList ();
			adapter = new RecommendedSubsAdapter (this, subs, topics);
			gridView.Adapter = adapter;
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.main, menu);

			// Only text changes are used from the search view; filtering happens locally in
			// searchView_QueryTextChange.
			var searchManager = (SearchManager)GetSystemService (SearchService);
			var searchView = menu.FindItem (Resource.Id.action_search).ActionView.JavaCast<Android.Support.V7.Widget.SearchView>();
			searchView.SetSearchableInfo(searchManager.GetSearchableInfo(ComponentName));
			searchView.QueryTextChange += searchView_QueryTextChange;

			return true;
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			// Only action_add is acted on, but true is returned for every item, so no selection
			// reaches the base handling.
			if (item.ItemId == Resource.Id.action_add) {
				var fragment = new AddUrlFragment();
				fragment.SetStyle(DialogFragmentStyle.NoTitle, 0);
				fragment.Show (FragmentManager, "Add url");
			}
			return true;
		}

		/// <summary>
		/// Reloads the lists from the raw file and the database and gives the grid a new adapter
		/// over them.
		/// </summary>
		public async Task RefreshGridView() {
			allSubs = await SubsFromFile (topics);			
			subs = allSubs.ToList ();
			adapter = new RecommendedSubsAdapter (this, subs, topics);
			gridView.Adapter = adapter;
		}

		void searchView_QueryTextChange(object sender, Android.Support.V7.Widget.SearchView.QueryTextChangeEventArgs e)
		{
			// Both sides are lowered, so the match ignores case: "SPORT" matches a description
			// containing "Sports". An empty query matches every entry.
			var queryText = e.NewText.ToLower();

			var items = subs.Where(x => x.Name.ToLower().Contains(queryText) || x.Description.ToLower().Contains(queryText));				
			// Only categories that still have a match become headers, so emptied sections
			// disappear. Their order is the order of first appearance in subs, which follows
			// topics.
			var filtered = items.Select(x => x.Category).Distinct();

			adapter = new RecommendedSubsAdapter (this, items, filtered);
			gridView.Adapter = adapter;
		}	

		public async void OnUrlReceived (string url)
		{
			var dialog = new  ProgressDialog (this, Resource.Style.MyAlertDialogStyles);
			dialog.SetMessage ("Please wait");
			dialog.SetCancelable (false);
			dialog.SetProgressStyle (ProgressDialogStyle.Spinner);
			dialog.Show ();

			var urls = new List<string> ();
			urls.Add (url);

			var result = false;
			// SingleOrDefault throws if the catalogue holds the same link twice.
			var sub = allSubs.SingleOrDefault (x => x.UniqueId == url);
			// A catalogue entry is subscribed by name without registering the URL with the server.
			// The return skips the URL path below.
			if (sub != null) {
				if (sub.Subscribed) {
					AlertUser ("Conflict", "You are already subscribed to " + sub.Name);
				} else {
					result = await NewsLoader.Subscribe (sub.Name, this);
					if (result) {
						AlertUser ("Success!", "You have successfully subscribed to " + sub.Name);
						await RefreshGridView ();
						SendBroadcast (new Intent ("REFRESHSUBS"));
					} else {
						AlertUser ("Error!", "Failed to add subscription due to a network problem!");
					}
				}
				dialog.Dismiss ();
				return;
			}

			//Check if logged in
			if (!string.IsNullOrEmpty (ServiceHelper.EncryptedUsername)) {
				// Logged-in users go through AddSubscriptions and others through
				// AddSubscriptionsAlt; both get a one-item list.
				result = await ServiceHelper.AddSubscriptions (urls);	
			} else {
				result = await ServiceHelper.AddSubscriptionsAlt (urls);
			}

			// The spinner closes before either outcome is reported.
			dialog.Dismiss ();

			if (result) {

				// The feed's details are requested by sending the same URL list as JSON, and the
				// reply is parsed and stored as subscribed entries.
				var response = await ServiceHelper.GetSubsAlt (JSONHelper.SerializeJSON(urls));
				if (response != null) {
					var subitems = ParseSubscriptions (response);

					await Repository.SaveSubscriptions(subitems);

					AlertUser ("Success!", "The feed url has successfully been added to your subscriptions");
					var intent = new Intent ("REFRESHSUBS");
					SendBroadcast (intent);	

					// sub is null at this point, so the first parsed entry supplies the analytics
					// label; with an empty reply the label falls back to the raw url.
					if (subitems.Count > 0) {
						sub = subitems [0];
						sub.Subscribed = true;
					}

					adapter.NotifyDataSetChanged ();

					((XReader)Application).DefaultTracker.Send (new EventBuilder ().SetCategory ("Action").SetAction ("Added news source").SetLabel (sub != null ? sub.Name : url).Build ());
				} else {
					AlertUser ("Error!", "Failed to add subscription due to a network problem!");
				}
			} else {
				AlertUser ("Error!", "Failed to add subscription! The url may be invalid or there might be a network problem");
			}
		}

		/// <summary>
		/// Show does not block, so the caller carries on straight after the alert appears.
		/// </summary>
		void AlertUser(string title, string message) {
			var dialog = new Android.Support.V7.App.AlertDialog.Builder (this, Resource.Style.MyAlertDialogStyles);
			dialog.SetTitle (title);
			dialog.SetMessage (message);
			dialog.SetPositiveButton ("OK",  new EmptyDialogClickListener());
			dialog.Create ().Show ();
		}

		/// <summary>
		/// Expects a JSON array of objects with UniqueId, Name, Category and Logo keys; a missing
		/// key yields null. Every entry is marked subscribed with no unread items, and Description
		/// is left unset.
		/// </summary>
		public static List<Subscription> ParseSubscriptions(string json) {
			var jArray = JArray.Parse(json);

			return jArray.Children ().Select (x => new Subscription{ 
				UniqueId = (string)x["UniqueId"], 
				Name = (string)x["Name"],
				Category = (string)x["Category"],
				Image = "http://newsfeed.example/Logos/" + (string)x["Logo"],
				Subscribed = true,
				UnreadCount = 0
			}).ToList ();
		}

		protected override void AttachBaseContext (Android.Content.Context myBase)
		{
			// Wrapping the base context lets views inflated here pick up Calligraphy's font
			// handling.
			base.AttachBaseContext (CalligraphyContextWrapper.Wrap (myBase));
		}

		async Task<List<Subscription>> SubsFromFile(string[] categories) {

			var country = GetDeviceCountry ();

			// Saved IDs are read once and checked against each entry's Link to set Subscribed.
			var savedIds = (await Repository.GetNewsSources ()).Select (x => x.UniqueId).ToArray ();
		
			var list = new List<Subscription> ();
			string xml;
			using (var reader = new StreamReader (Resources.OpenRawResource (Resource.Raw.subscriptions)))
				xml = await reader.ReadToEndAsync ();
			var feeds = XDocument.Parse (xml);


			foreach (var s in categories) {
				
				// An entry is kept if its category matches and its link has no "youtube.com/". Its
				// Country must also be absent, empty or equal to the device country. When the
				// country is unknown (""), entries tied to a country are dropped; a SIM code "ug"
				// keeps Country="Uganda" entries. A missing Name, Link, Description or Image
				// attribute throws.
				var infeeds = from x in feeds.Element ("Subscriptions").Elements ("Subscription")
				             where x.Attribute ("Category").Value == s && 
					             !x.Attribute ("Link").Value.Contains ("youtube.com/") && 
					             (x.Attribute ("Country") == null || x.Attribute ("Country").Value == country || x.Attribute ("Country").Value == string.Empty)
				              orderby x.Attribute ("Name").Value																
				              select new Subscription {
					Name = x.Attribute ("Name").Value,
					UniqueId = x.Attribute ("Link").Value,
					Description = x.Attribute ("Description").Value,
					Image = "http://newsfeed.example/Logos/" + x.Attribute ("Image").Value,
					Subscribed = savedIds.Contains (x.Attribute ("Link").Value),
					Category = s
				};

				// The query is deferred and runs here, once per category, so sections come out in
				// topics order, each sorted by Name.
				foreach (var feed in infeeds) {
					list.Add (feed);
				}
			}
			return list;
		}

		string GetDeviceCountry() {
			string countryCode = null;

			try {
				// The SIM country is preferred; the network country is tried only on non-CDMA
				// phones. Any exception yields "".
				var manager = (TelephonyManager)GetSystemService (Context.TelephonyService);

				if (manager.SimCountryIso != null && manager.SimCountryIso.Length == 2) {
					countryCode = manager.SimCountryIso.ToLower ();
				} else if (manager.PhoneType != PhoneType.Cdma) {
					if (manager.NetworkCountryIso != null && manager.NetworkCountryIso.Length == 2) {
						countryCode = manager.NetworkCountryIso.ToLower ();
					}
				}
			} catch(Exception) {
				return string.Empty;
			}

			if (countryCode == null)
				return string.Empty;

			// Only these three codes map to names; every other code, or none, gives "".
			if (countryCode == "tz")
				return "Tanzania";
			if (countryCode == "ug")
				return "Uganda";
			if (countryCode == "in")
				return "India";

			return string.Empty;
		}
	}
}
