/*
 * Shows a grid of feed items for one topic: the "News stream" aggregate, a feed whose Topic is an
 * http URL, or a category name. OnCreateView builds the views and OnActivityCreated then runs
 * PopulateFragment, which fills the grid from Repository's cached rows and fetches from NewsLoader
 * when a load is still pending. Each fetch builds a new StreamAdapter over Feeds, and SetAdapter
 * splices the AdsManager ads into that list before attaching it. A broadcast receiver adds ads
 * once they load, or marks an item read and scrolls to it. The Topic, isLoading flag and grid
 * scroll state are saved so a recreated view can rebuild from the cache.
 */
using Android.App;
using Android.Content;
using Android.Gms.Analytics;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Zalreria.Data;
using Zalreria.Code;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Facebook.Ads;
using Java.Net;
using Android.Graphics;
using System.IO;
using Android.Content.PM;
using System.Text.RegularExpressions;
using Xamarin.NineOldAndroids.Views;
using Com.Github.Solberen.Android.Observablescrollview;
using Zalreria.Ads;

namespace Zalreria.Fragments
{
	/// <summary>
	/// Acts as its own preference-change listener and as the swipe-to-refresh listener.
	/// </summary>
	public class NewsFragment : Android.Support.V4.App.Fragment, ISharedPreferencesOnSharedPreferenceChangeListener, SwipeRefreshLayout.IOnRefreshListener
	{		
		public ObservableGridView gridView;
		SwipeRefreshLayout swipeLayout;		
		StreamAdapter streamAdapter;
		/// <summary>
		/// Starts true so the first population goes to the network. It is cleared after a
		/// successful load, or when the cache holds more than 19 items for a non-stream topic, and
		/// it is saved in the instance state.
		/// </summary>
		bool isLoading = true;
		public bool IsVideo{get;set;}
		public TextView tbTitle;
		public string Topic{get;set;}
		string[] categories = new string[] { "News","Business","Tech","Auto","Science","Entertainment","Photo & Design","Sports","Uncategorized"};
		AdsManager adsManager;
		/// <summary>
		/// The ARTICLES_TO_LOAD preference is stored as a string with a default of "50".
		/// OnSharedPreferenceChanged keeps this value current.
		/// </summary>
		int numArticles;

		string listState = "LIST_STATE";
		int mLastFirstVisibleItem;
		int topIndex;

		ScrollReceiver scrollReceiver;
		/// <summary>
		/// Holds FeedItem rows plus any ad objects that SetAdapter inserts. It stays null until the
		/// first population assigns it.
		/// </summary>
		List<Java.Lang.Object> Feeds{get;set;}
		/// <summary>
		/// Grid scroll state read back from the saved bundle. It is applied once after the adapter
		/// is set, then cleared so a later reload doesn't jump back to it.
		/// </summary>
		IParcelable mListState;

		/// <summary>
		/// Handles two actions. ADS_LOADED hands the loaded ads to the adapter. Any other action is
		/// treated as a scroll request and is acted on only when its "topic" extra equals this
		/// fragment's Topic.
		/// </summary>
		class ScrollReceiver : BroadcastReceiver
		{
			public NewsFragment Frag{get;set;}
			public override void OnReceive (Context context, Intent intent)
			{	
				if (intent.Action == "ADS_LOADED")
				{
					if (Frag.adsManager != null &&
						Frag.streamAdapter != null)
					{
					    var position = intent.GetIntExtra("position",0);	
						Frag.streamAdapter.InsertAds(Frag.adsManager.Ads);						
					}
					return;
				}
				// Feeds is null until PopulateFragment has finished its first read, so early
				// scroll broadcasts are dropped.
				if (Frag.Feeds == null) return;

				var topic = intent.Extras.GetString("topic");
				if (topic != null 
					&& topic == Frag.Topic)
				{
					var uniqueId = intent.Extras.GetString("uniqueId");
					// SingleOrDefault throws if two items share a UniqueId; the ads in the list are
					// passed over.
					var item = Frag.Feeds.OfType<FeedItem>().SingleOrDefault(x=>x.UniqueId == uniqueId);

					if (item != null)
					{
						// IndexOf searches Feeds, ads included, for the grid position to scroll
						// to.
						var position = Frag.Feeds.IndexOf(item);
						item.Read = true;
						Frag.streamAdapter.NotifyDataSetChanged();

						if (intent.Extras.GetBoolean("scroll"))
							Frag.gridView.SmoothScrollToPosition(position);
					}
				}
			}
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// This is registered in OnCreate and unregistered in OnDestroy, so the receiver lives
			// as long as the fragment, not just while its view exists. The application context
			// holds it, since the retained fragment outlives its first activity.
			scrollReceiver = new ScrollReceiver {Frag = this};
			var intentFilter = new IntentFilter();
			intentFilter.AddAction("SCROLL_NEWS");
			intentFilter.AddAction("ADS_LOADED");
			Activity.ApplicationContext.RegisterReceiver(scrollReceiver,intentFilter);
		}

		public override View OnCreateView (Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);

			// Topic is restored here so the bundle's value is in place before PopulateFragment
			// branches on it.
			if (savedInstanceState != null)
			{
				Topic = savedInstanceState.GetString("topic");
			}


			var view = inflater.Inflate (Resource.Layout.NewsFragment, container, false);
			var news_layout = view.FindViewById(Resource.Id.news_layout);
			// The title view belongs to the host activity's action bar, not to this fragment's
			// layout.
			tbTitle = (TextView)Activity.FindViewById(Resource.Id.action_bar_title);
			swipeLayout = view.FindViewById (Resource.Id.swipe_container).JavaCast<SwipeRefreshLayout>();
			gridView = view.FindViewById<ObservableGridView>(Resource.Id.gridview);
		    gridView.NumColumns = Resources.GetInteger(Resource.Integer.num_columns);
			gridView.Selector = Resources.GetDrawable(Resource.Drawable.grid_selector);
            
			// Resources and Activity are only usable while the fragment is attached.
			if (IsAdded)
			{
				// Converts 110 dp to pixels for the refresh spinner's resting offset. For example,
				// at density 2.0 the offset is 220 px.
				var progressViewEndOffset = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 110, Resources.DisplayMetrics);
			    swipeLayout.SetProgressViewOffset (false, 0, progressViewEndOffset);
				if (Resources.GetBoolean (Resource.Boolean.isLargeTablet))
				{
					int gridPadding = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 10, Resources.DisplayMetrics);
					var mRecyclerItemMarginSides	= (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 3, Resources.DisplayMetrics);
					// Reads the theme's action bar height. Adding it to the top padding keeps the
					// first grid row from starting under the toolbar on large tablets.
					var mToolbarHeight 			    = (int)Activity.Theme.ObtainStyledAttributes (new int[] { Android.Resource.Attribute.ActionBarSize }).GetDimension (0, 0);
					gridView.SetPadding(gridPadding,mToolbarHeight + gridPadding,gridPadding,gridPadding);
				}	

			}

			gridView.ItemClick += gridView_ItemClick;
			
			return view;
		}

		public override async void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);			

			// The instance survives configuration changes, so fields such as Feeds and adsManager
			// carry over to the new activity.
			RetainInstance = true;
			
			if (savedInstanceState != null)
			{
				mListState = savedInstanceState.GetParcelable(listState);
			}
			
			SetScrollMotion();


			if (IsFacebookInstalled())
			{
			    adsManager = new AdsManager(Activity,3,10,4);
				adsManager.LoadAd();
			}

			// Keeps numArticles in step with the settings screen through
			// OnSharedPreferenceChanged.
			PreferenceManager.GetDefaultSharedPreferences(Activity).RegisterOnSharedPreferenceChangeListener(this);
			swipeLayout.SetOnRefreshListener(this);
			
			swipeLayout.SetColorScheme(Resource.Color.accent);

			var articlesCount = PreferenceManager.GetDefaultSharedPreferences(Activity).GetString("ARTICLES_TO_LOAD","50");
			// Convert.ToInt32 throws a FormatException if the stored string is not a number.
			numArticles = Convert.ToInt32(articlesCount);
			if (IsAdded)
			    await PopulateFragment(savedInstanceState);		
		}

		void SetScrollMotion()
		{
			// Only large tablets get scroll callbacks, which move the toolbar and tab header with
			// the grid.
			if (Resources.GetBoolean (Resource.Boolean.isLargeTablet))
			{
				var toolbar 		= Activity.FindViewById (Resource.Id.toolbar);
				var tabHeader 	= Activity.FindViewById (Resource.Id.tab_header);
				var scrollListener = new ObservableScrollListener(toolbar,tabHeader,gridView);						
			    gridView.SetScrollViewCallbacks(scrollListener);
			}
		}
		
		/// <summary>
		/// On a fresh start this shows the cached rows first and then fetches from the network.
		/// When state is restored it rebuilds from the repository, keeps the saved isLoading flag
		/// and refreshes when a load was pending.
		/// </summary>
		async Task PopulateFragment (Bundle savedInstanceState)
		{
			SetGridFooter();

			// The main screen's stream leaves on its TOPICS page only the topics that have sources.
			if (Topic == "News stream")
				await SetTopics ();
			
			if (savedInstanceState == null)
			{
				if (Topic == "News stream")
				{
				   var appVersion = SettingsHelper.GetAppVersion(Activity);

				   // When the installed version name differs from the stored one,
				   // Repository.FixData runs before anything is read.
				   if (Activity.PackageManager.GetPackageInfo (Activity.PackageName, 0).VersionName != appVersion)
				   	   await Repository.FixData ();		
				 
				   // Cached rows are shown first, so the grid has content while the network load
				   // runs.
				   Feeds = (await Repository.GetNews (null)).ToList<Java.Lang.Object> ();				
				   
				   if (Feeds != null)
				   {
					   streamAdapter = new StreamAdapter (Activity, Feeds);				
					   SetAdapter ();
				   }
				   if (mListState != null)
					   gridView.OnRestoreInstanceState (mListState);				
				   mListState = null;

				   if (isLoading)
				   {
						swipeLayout.Enabled = true;
						swipeLayout.Refreshing = true;	
						// LoadNews reports success as a bool. A failure leaves isLoading true, so
						// a saved state will retry the load.
						isLoading = !(await NewsLoader.LoadNews (numArticles));
						if (!isLoading)
						{
							Feeds = (await Repository.GetNews (null)).ToList<Java.Lang.Object> ();				
							streamAdapter = new StreamAdapter (Activity, Feeds);
							SetAdapter ();
							ShowTollbarAfterLoad();
						} 
						else if(IsAdded) 
							AlertUser ("Failure", "Failed to load articles. Please check your internet connection and try again");
						swipeLayout.Refreshing = false;	 
					}
				}			
				else if (Topic.StartsWith("http")){
					Feeds = (await Repository.GetFeeds(Topic)).ToList<Java.Lang.Object>();
					streamAdapter = new StreamAdapter(Activity,Feeds);					
				    gridView.Adapter = streamAdapter;


					// More than 19 cached items counts as enough to skip the fetch. With 20 cached
					// rows nothing is downloaded; with 19 the network is asked.
					if (Feeds.Count() > 19) isLoading = false;

					if (mListState != null)
						gridView.OnRestoreInstanceState(mListState);
					mListState = null;

					if (isLoading) 
					{
						swipeLayout.Refreshing = true;
						// A null result means the fetch failed; the ?. keeps the null instead of
						// throwing.
						Feeds = (await NewsLoader.GetFeedsByTopic(Topic,numArticles))?.ToList<Java.Lang.Object>();
						// The fragment may have been detached during the await. Touching Activity
						// after that would fail.
						if (!IsAdded) return;
					    if (Feeds != null)
						{
					        streamAdapter = new StreamAdapter (Activity, Feeds);
						    SetAdapter ();
						    ShowTollbarAfterLoad();
					    }
					    else if (IsAdded)
						    AlertUser ("Failure", "Failed to load articles. Please check your internet connection and try again");
					    isLoading = false;
					    swipeLayout.Refreshing = false;
					}

				}
				else {
					// Unlike the URL branch, the spinner is shown before the cache read.
					swipeLayout.Refreshing = true;

					var feeds = (await Repository.GetNews (Topic)).ToList<Java.Lang.Object>();
					streamAdapter = new StreamAdapter(Activity,feeds);	
				    gridView.Adapter = streamAdapter;
				    streamAdapter.NotifyDataSetChanged (); 

					if (feeds.Count() > 19) isLoading = false;

					if (mListState != null)
						gridView.OnRestoreInstanceState (mListState);
					mListState = null;

						
					if (isLoading) 
					{
						Feeds = (await NewsLoader.GetFeedsByTopic(Topic,numArticles))?.ToList<Java.Lang.Object>();
					    if (!IsAdded) return;
					    if (Feeds != null)
						{
					        streamAdapter = new StreamAdapter (Activity, Feeds);
						    SetAdapter ();
						    ShowTollbarAfterLoad();
					    }
					    else if (IsAdded)
						    AlertUser ("Failure", "Failed to load articles. Please check your internet connection and try again");
					}
					// Cleared here whatever the fetch result was, so this topic is not fetched
					// again on restore.
					isLoading = false;
					swipeLayout.Refreshing = false;
				}
				
			}
			else
			{
				
				// The topic is read from the bundle again because this path runs only on restore.
				Topic = savedInstanceState.GetString("topic");
				
				if (Topic == "News stream")
				{
					Feeds = (await Repository.GetNews(null)).ToList<Java.Lang.Object>();
					streamAdapter = new StreamAdapter (Activity, Feeds);
				}
				else if (Topic.StartsWith("http")) 
				{
					Feeds = (await Repository.GetFeeds(Topic)).ToList<Java.Lang.Object>();
					streamAdapter = new StreamAdapter (Activity, Feeds);
				}
				else 
				{
					Feeds = (await Repository.GetNews(Topic)).ToList<Java.Lang.Object>();
					streamAdapter = new StreamAdapter (Activity, Feeds);
				}
				
				// The grid is rebuilt from the repository alone; no network call happens unless a
				// load was pending.
				SetAdapter ();
				if (mListState != null)
				{
					gridView.OnRestoreInstanceState(mListState);
				}
				
				mListState = null;
				
				isLoading = savedInstanceState.GetBoolean("isLoading");
				
				if (isLoading)
				{
					swipeLayout.Enabled = true;
					swipeLayout.Refreshing = true;
					// The load that was pending when the state was saved is started again.
					OnRefresh ();
				}
			}
		}

		/// <summary>
		/// Calls ShowToolbar on the host's PageListener: on MainActivity's when the host is
		/// MainActivity, and on NewsActivity's otherwise.
		/// </summary>
		void ShowTollbarAfterLoad()
		{
		   if (IsAdded)
		   {
		      if (!(Activity is MainActivity))
		      {			
				   (Activity as NewsActivity).PageListener.ShowToolbar ();   			   
			   }
			   else 
			   {
				   (Activity as MainActivity).PageListener.ShowToolbar ();   			   
			   }
		   }
		}

		/// <summary>
		/// Ads is enumerated as key/value pairs: each key is the list index to insert at, and only
		/// keys up to Feeds.Count are used. For example, with 30 feeds and ads at keys 3 and 40,
		/// only the ad at 3 goes in. Each insert shifts later rows and adds one to the count, and
		/// calling this twice on the same Feeds list inserts the ads twice.
		/// </summary>
		void SetAdapter()
		{

			if (IsFacebookInstalled() && adsManager != null &&
				adsManager.Ads != null) 
			{
			   	foreach (var key in adsManager.Ads.Where(x => x.Key <= Feeds.Count))
			   	{
				    Feeds.Insert(key.Key,key.Value);
			   	}
			}
			
			// The adapter is attached only after the ads are in the list.
			gridView.Adapter = streamAdapter;
		}

		void SetGridFooter ()
		{
		}
		
		/// <summary>
		/// Whether the Facebook app package is installed; no login session is checked.
		/// </summary>
		bool IsFacebookInstalled ()
		{
			try {
				// GetApplicationInfo throws NameNotFoundException when the package is absent,
				// which is the false case.
				Activity.PackageManager.GetApplicationInfo ("com.facebook.katana", PackageInfoFlags.Providers); 
				return true;
			} 
			catch (PackageManager.NameNotFoundException) {
				return false;
			}
		}
		
		async void gridView_ItemClick (object sender, AdapterView.ItemClickEventArgs args)
		{
			var feed = gridView.Adapter.GetItem (args.Position) as FeedItem;			
			var v = args.View;
			var iv = (ImageView)v.FindViewById (Resource.Id.previewImage);			
			// A greyed preview is how a read item looks. The alternate image is greyed too, but
			// only when the item has an ImageUrl.
			SetMonochrome (iv);
			if (feed.ImageUrl != null) 
			{
				var iv2 = (ImageView)v.FindViewById (Resource.Id.previewImage_alt);
				SetMonochrome (iv2);
			}				
			feed.Read = true;	
			// Persists the read flag; setting feed.Read alone only changes the row in memory.
			Repository.MarkAsRead (feed.UniqueId);
			
			// The analytics "Read" event is sent only for clicks on the first grid position.
			if (args.Position == 0) {
				var app = (XReader)Activity.Application;		
				Tracker t = app.DefaultTracker; 		       
				t.Send(new Android.Gms.Analytics.HitBuilders.EventBuilder()
				       .SetCategory("Action")
				       .SetAction("Read") 
				       .SetLabel (feed.UniqueId)
				       .Build());        
			}
			
			var intent = new Intent (Activity, typeof(ItemDetailActivity));
			// The item's UniqueId travels under the "Url" key.
			intent.PutExtra ("Url", feed.UniqueId);
			intent.PutExtra("Topic",Topic);
			StartActivity (intent);
		}
		
		void AlertUser (string title, string message)
		{
			var alertDialog = new Android.Support.V7.App.AlertDialog.Builder (Activity, Resource.Style.dialog);			
			alertDialog.SetTitle (title);
			alertDialog.SetMessage (message);
			alertDialog.SetPositiveButton ("OK", new EmptyDialogClickListener ());			
			Dialog dialog = alertDialog.Create ();
			dialog.Show ();
		}

		public override void OnDestroy() 
		{
			base.OnDestroy();
			try 
			{				
				// UnregisterReceiver throws if the receiver is not registered, and the empty catch
				// swallows that.
				Activity.ApplicationContext.UnregisterReceiver(scrollReceiver);
			} 
			catch 
			{}
		}
		
		
		static string GetYouTubeId (string url)
		{
			var regex = new Regex ("(?:youtube\\.com\\/(?:[^\\/]+\\/.+\\/|(?:v|e(?:mbed)?)\\/|.*[?&]v=)|youtu\\.be\\/)([^\"&?\\/ ]{11})", RegexOptions.IgnoreCase);
			var match = regex.Match (url);
			if (match.Success)
				return match.Groups [1].Value;
			return null;
		}

		public override void OnSaveInstanceState (Bundle outState)
		{
			// The state is also kept in mListState, so the retained instance still holds it if the
			// view is rebuilt without a bundle.
			mListState = gridView.OnSaveInstanceState();
			outState.PutParcelable(listState, mListState);
			outState.PutBoolean("isLoading",isLoading);
			outState.PutString("topic",Topic);
			base.OnSaveInstanceState(outState);		
		}

		public override void OnResume ()
		{
			base.OnResume ();

			// Swipe refresh is switched back on when a load is still pending.
			if (topIndex > 0 || isLoading)
			   swipeLayout.Enabled = true;
		}

		/// <summary>
		/// Keeps only the categories with at least one source and writes them back to
		/// MainActivity.Categories. For example, with categories [A, B] and sources only in B, the
		/// result is [B]. The source list is fetched again for each category, and the host must be
		/// MainActivity.
		/// </summary>
		async Task SetTopics () 
		{
			var parent = Activity as MainActivity;
			var populatedGroups = new List<string>();
			foreach (var topic in parent.Categories)
			{
				var allSources = await Repository.GetNewsSources(null);
				
				if (allSources.Where(x=>x.Category == topic).Count() > 0)
					populatedGroups.Add(topic);		
			}
			
			parent.Categories = populatedGroups.ToArray();
		}

		public void OnSharedPreferenceChanged (ISharedPreferences sharedPreferences, string key)
		{
			if (key == "ARTICLES_TO_LOAD")
			{
				var articlesCount = sharedPreferences.GetString(key,"50");
				numArticles = Convert.ToInt32(articlesCount);
			}
		}

		/// <summary>
		/// Each colour channel becomes 0.33 × (R + G + B) + 10, and alpha is kept. For example, a
		/// pixel of (90, 120, 150) turns grey at about 129.
		/// </summary>
		void SetMonochrome (ImageView iv)
		{
			float brightness = 10.00f;
			ColorMatrixColorFilter filter = new ColorMatrixColorFilter (
				new float[] {
					0.33f, 0.33f, 0.33f, 0.00f, brightness,
					0.33f, 0.33f, 0.33f, 0.00f, brightness,
					0.33f, 0.33f, 0.33f, 0.00f, brightness,
					0.00f, 0.00f, 0.00f, 1.00f, 0.00f
				}
			);	

			iv.SetColorFilter (filter);
		}

		/// <summary>
		/// Reacts only for the "News stream" topic. It ignores LoadNews's success flag and always
		/// re-reads the cache afterwards.
		/// </summary>
		public class OnLoadMoreListener : Java.Lang.Object
		{
			public NewsFragment Fragment{get;set;}
			public string Topic{get;set;}
		    public async void OnLoadmore ()
			{				
				var articlesToLoad = PreferenceManager.GetDefaultSharedPreferences(Fragment.Activity).GetString("ARTICLES_TO_LOAD","50");
				var loadAmount = Convert.ToInt32(articlesToLoad);
				
				if (Topic == "News stream") 
				{
					if (Topic == "News stream")
					{
					   await NewsLoader.LoadNews (loadAmount);
					   Fragment.Feeds = (await Repository.GetNews (null)).ToList<Java.Lang.Object> ();	
					}
					Fragment.streamAdapter = new StreamAdapter (Fragment.Activity, Fragment.Feeds);
					Fragment.SetAdapter ();
					Fragment.streamAdapter.NotifyDataSetChanged ();					
				Fragment.swipeLayout.Refreshing = false;
			}
			}
		}
		
		/// <summary>
		/// Called by the swipe gesture and by restore. The stream topic reloads and then re-reads
		/// the whole cache; other topics use the returned items directly. The spinner is turned off
		/// at the end on every path.
		/// </summary>
		public async void OnRefresh ()
		{
			if (Topic == "News stream")
			{		
				var loadResult = await NewsLoader.LoadNews(numArticles);

				if (loadResult) 
				{
				    Feeds = (await Repository.GetNews (null)).ToList<Java.Lang.Object> ();				
					    streamAdapter = new StreamAdapter (Activity, Feeds);
					    SetAdapter ();
				}
			    else if (IsAdded)
				    AlertUser ("Failure", "Failed to load articles. Please check your internet connection and try again");
			}
			else 
			{
				var newFeeds = await NewsLoader.GetFeedsByTopic(Topic,numArticles);
				// A null result from GetFeedsByTopic means the load failed.
				var feeds = newFeeds?.ToList<Java.Lang.Object>();
				if (feeds != null) 
				{
					Feeds = feeds;
					streamAdapter = new StreamAdapter (Activity, Feeds);
					SetAdapter ();
				}
				else if (IsAdded)
				    AlertUser ("Failure", "Failed to load articles. Please check your internet connection and try again");
			}
			
			swipeLayout.Refreshing = false;
		}

	    /// <summary>
	    /// Posted as a runnable, it shows the spinner while turning off the pull gesture, so a load
	    /// in progress can't be restarted by swiping.
	    /// </summary>
	    public class SwipeRunnable : Java.Lang.Object, Java.Lang.IRunnable {

	        public SwipeRefreshLayout SwipeLayout {
	            get;
	            set;
	        }

	        public void Run () {
	            SwipeLayout.Enabled = false;
	            SwipeLayout.Refreshing = true;
	        }
	    }
	}
}
