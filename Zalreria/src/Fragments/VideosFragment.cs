using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using Zalreria.Code;
using Java.Lang;

using Newtonsoft.Json;

using Com.Github.Solberen.Android.Observablescrollview;
using Android.Preferences;


namespace Zalreria.Fragments
{
	/// <summary>
	/// Grid of video items for one topic or channel. Shows stored items first, then fetches from
	/// the network unless the saved state says loading already finished. Topic "Videos" means the
	/// general feed; a Topic starting with "http" is treated as a channel URL.
	/// </summary>
	public class VideosFragment : Android.Support.V4.App.Fragment, ISharedPreferencesOnSharedPreferenceChangeListener, SwipeRefreshLayout.IOnRefreshListener
	{
		/// <summary>
		/// Starts true so a fresh fragment fetches from the network. It is saved in the bundle so a
		/// restored fragment can show the spinner again.
		/// </summary>
		bool isLoading = true;
		public ObservableGridView gridView;
		private SwipeRefreshLayout swipeLayout;
		private Zalreria.Adapters.VideosAdapter videosAdapter;
		string[] categories = new string[] { "News", "Business", "Tech", "Auto", "Science", "Entertainment", "Photo & Design", "Sports", "Uncategorized" };
		private string listState = "LIST_STATE";
		public string Topic { get; set; }
		public TextView tbTitle;
		private bool loaded;
		private int numArticles;

		int mLastFirstVisibleItem;

		int topIndex;

		IEnumerable<Data.FeedItem> Feeds;

		Android.OS.IParcelable mListState;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			if (savedInstanceState != null)
			{
				this.Topic = savedInstanceState.GetString("topic");
			}

			View view = inflater.Inflate(Resource.Layout.fragment_videos, container, false);

			tbTitle = (TextView)Activity.FindViewById(Resource.Id.title);

			swipeLayout = view.FindViewById(Resource.Id.swipe_refresh_layout).JavaCast<SwipeRefreshLayout>();
			gridView = view.FindViewById<ObservableGridView>(Resource.Id.content_layout);

			gridView.NumColumns = Resources.GetInteger(Resource.Integer.number_columns_list_view);
			gridView.Selector = Resources.GetDrawable(Resource.Drawable.list_selector);

			if(IsAdded)
			{
				int progressViewEndOffset = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 110, Resources.DisplayMetrics);
				swipeLayout.SetProgressViewOffset(false, 0, progressViewEndOffset);

				if (Resources.GetBoolean(Resource.Boolean.apply_list_gradient_effect))
				{
					//spacing between cards for tablet and landscape mode
					int paddingPx = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 10, Resources.DisplayMetrics);
					int outlinePaddingPx = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 3, Resources.DisplayMetrics);
					// The full action bar height is added to the top padding so the first row
					// starts below the overlaid toolbar.
					int actionBarHeightPx = (int)Activity.Theme.ObtainStyledAttributes(new int[] { Android.Resource.Attribute.ActionBarSize }).GetDimension(0, 0);

					this.gridView.SetPadding(paddingPx, paddingPx + actionBarHeightPx, paddingPx, paddingPx);
				}
			}
			
			gridView.ItemClick += gridView_ItemClick;

			return view;

		}
		
		public async override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			// The instance is retained across configuration changes, so fields like Topic and
			// numArticles survive alongside the saved bundle.
			this.RetainInstance = true;
			if (savedInstanceState != null)
			{
				mListState = savedInstanceState.GetParcelable(listState);
			}
			
			SetScrollMotion();
	
			Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Activity).RegisterOnSharedPreferenceChangeListener(this);
			this.swipeLayout.SetOnRefreshListener(this);
			this.swipeLayout.SetColorScheme(Resource.Color.material_blue_200);

			// Get number of articles to load
			var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this.Activity);
			var numArticlesPref = prefs.GetString("ARTICLES_TO_LOAD", "50");
			// The preference is stored as a string. A value that is not an integer makes
			// Convert.ToInt32 throw here, inside an async void method.
			this.numArticles = System.Convert.ToInt32(numArticlesPref);

			if (IsAdded) {
				// This is awaited inside async void, so an exception from loading is not observed
				// by any caller.
				await PopulateFragment(savedInstanceState);
			}
		}

		private void SetScrollMotion()
		{
			if (Resources.GetBoolean(Resource.Boolean.apply_list_gradient_effect))
			{
				// Setup the top gradient
				View gradientBar = Activity.FindViewById(Resource.Id.gradient_bar);

				View headerView = Activity.FindViewById(Resource.Id.tools);
		
				ObservableScrollListener myScrollObserver = new ObservableScrollListener(gradientBar, headerView, gridView);
				gridView.SetScrollViewCallbacks(myScrollObserver);
			}
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			// Captures the grid scroll position so PopulateFragment can restore it after the
			// adapter is rebuilt.
			mListState = gridView.OnSaveInstanceState();
			outState.PutParcelable(listState, mListState);
			outState.PutBoolean("isLoading", this.isLoading);
			outState.PutString("topic", this.Topic);
			
			base.OnSaveInstanceState(outState);
		}

		/// <summary>
		/// With no saved state, this loads stored items, then fetches from the network while
		/// isLoading is true. With saved state, it shows stored items, restores the loading flag and
		/// scroll position, and refreshes when a load was pending.
		/// </summary>
		private async Task PopulateFragment(Bundle savedInstanceState)
		{
			if (savedInstanceState == null)
			{
				if (this.Topic == "Videos")
				{
					Feeds = await Data.Repository.GetVideos();

					if (Feeds != null)
					{
						// this code is accessed when the News Fragment loads at the beginning of the app
						videosAdapter = new Zalreria.Adapters.VideosAdapter(
							base.Activity, Feeds);

						gridView.Adapter = videosAdapter;
					}
				}
				else
				{
					// this code is accessed when a new topic fragment is made
					Feeds = await Data.Repository.GetVideos(Topic);
					videosAdapter = new Zalreria.Adapters.VideosAdapter(
							base.Activity, Feeds);

					gridView.Adapter = videosAdapter;

					// When 20 or more items are stored for a topic, the network fetch below is
					// skipped.
					if (Feeds.Count() > 19)
					{
						isLoading = false;
					}
				}

				// The scroll position must be restored after the adapter is set, or it has no rows
				// to apply to.
				if (mListState != null)
				{
					gridView.OnRestoreInstanceState(mListState);
				}

				this.mListState = null;

				if (isLoading)
				{
					swipeLayout.Enabled = true;
					swipeLayout.Refreshing = true;

					if (Topic == "Videos")
					{
						// Grabbing articles for general news fragment, fetches ALL news topics for most recent articles
						isLoading = !(await Data.NewsLoader.LoadVideos(this.numArticles));
						
						if (!isLoading)
						{
							Feeds = await Data.Repository.GetVideos();
						}

						if (!isLoading)
						{
							videosAdapter = new Zalreria.Adapters.VideosAdapter(
								base.Activity, Feeds);

							gridView.Adapter = videosAdapter;
						}
						else
						{
							if (IsAdded)
							{
								this.AlertUser("Failure", "Failed to load videos. Please check your internet connection and try again");
							}
						}
					}
					else
					{
						// Grabbing articles for topic fragments
						if (Topic.StartsWith("http"))
						{
							// then this is a yt channel
							this.Feeds = await Data.NewsLoader.GetFeedsByTopic(Topic, this.numArticles);
						}
						else
						{
							// Non-channel topics are requested under a "-vids" suffix, so "Tech"
							// is fetched as "Tech-vids".
							this.Feeds = await Data.NewsLoader.GetFeedsByTopic(Topic + "-vids", this.numArticles);
						}
						
					}

					// This check also runs after the "Videos" branch, whose failure was already
					// alerted and keeps isLoading.
					if (Feeds != null && IsAdded && !(Topic == "Videos" && isLoading))
					{
						isLoading = false;
						videosAdapter = new Zalreria.Adapters.VideosAdapter(
						base.Activity, Feeds);

						gridView.Adapter = videosAdapter;

						if (IsAdded && this.Activity is MainActivity)
						{
							(this.Activity as MainActivity).PageListener.ShowToolbar();
						}
					}
					else if (Topic != "Videos")
					{
						if (IsAdded)
						{
							this.AlertUser("Failure", "Failed to load videos. Please check your internet connection and try again");
						}
					}
				}

				// Runs on every path through the first-load branch, so a failure does not leave
				// the spinner running.
				swipeLayout.Refreshing = false;		
			}
			else
			{
				// 1. user re-enters app from closed app. They see most current news topic/articles because of savedInstanceState fired at receiver and data in db. 
				this.Topic = savedInstanceState.GetString("topic");

				if (this.Topic == "Videos")
				{
					Feeds = await Data.Repository.GetVideos();

					videosAdapter = new Zalreria.Adapters.VideosAdapter(
						base.Activity, Feeds);

					gridView.Adapter = videosAdapter;
				}
				else
				{
					// this code is accessed when a new topic fragment is made
					Feeds = await Data.Repository.GetVideos(Topic);
					videosAdapter = new Zalreria.Adapters.VideosAdapter(
							base.Activity, Feeds);

					gridView.Adapter = videosAdapter;
				}

				 isLoading = savedInstanceState.GetBoolean("isLoading");
				if (isLoading)
				{
					swipeLayout.Enabled = true;
					// The spinner is restored and the load that was pending is started again.
					swipeLayout.Refreshing = true;
					OnRefresh();
				}

				if (mListState != null)
				{
					gridView.OnRestoreInstanceState(mListState);
				}

				this.mListState = null;
			}
		}


		private void AlertUser(string title, string message)
		{
			var builder = new Android.Support.V7.App.AlertDialog.Builder(Activity, Resource.Style.AppTheme);
			builder.SetTitle(title);
			builder.SetMessage(message);
			builder.SetPositiveButton("OK", new EmptyDialogClickListener());

			builder.Create().Show();
		}
		void gridView_ItemClick(object sender, AdapterView.ItemClickEventArgs args)
		{
			// Feeds are read from the adapter that is currently shown, not from the Feeds field,
			// so the tapped position matches what is displayed. When the URL does not match,
			// videoId is null and the player still starts.
			string videoId = GetYouTubeId(videosAdapter.Feeds.ElementAt(args.Position).UniqueId);

			Android.Content.Intent intent = new Android.Content.Intent(Activity, typeof(VideoPlayerActivity));
			intent.PutExtra("VideoId", videoId);
			StartActivity(intent);
		}
		public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
		{
			if (key == "ARTICLES_TO_LOAD")
			{
				string value = sharedPreferences.GetString(key, "50");
				this.numArticles = System.Convert.ToInt32(value);
			}
		}
		static string GetYouTubeId(string url)
		{
			// Captures the 11-character id from youtube.com/watch?v=, /v/, /e/, /embed/ and
			// youtu.be/ URLs. For example, "youtu.be/abcdefghijk" gives "abcdefghijk".
			var regexExtractId = @"(?:youtube\.com\/(?:[^\/]+\/.+\/|(?:v|e(?:mbed)?)\/|.*[?&]v=)|youtu\.be\/)([^""&?\/ ]{11})";
			Match matchExtractId = new Regex(regexExtractId, RegexOptions.IgnoreCase).Match(url);
			if (matchExtractId.Success)
			{
				return matchExtractId.Groups[1].Value;
			}
			return null;
		}
		// Load most recent news info information and update list.
		public async void OnRefresh()
		{
			// Grabbing articles for general news fragment, fetches ALL news topics for most recent articles
			if (Topic == "Videos")
			{
				// Same flow as the first load. A failed "Videos" load is alerted here and skips
				// the branches below.
				isLoading = !(await Data.NewsLoader.LoadVideos(numArticles));

				if (!isLoading)
				{
					this.Feeds = await Data.Repository.GetVideos();
				}
				if (!IsAdded) return;

				if (!isLoading)
				{
					// this code is accessed when the News Fragment loads at the beginning of the app
					videosAdapter = new Zalreria.Adapters.VideosAdapter(
						base.Activity, Feeds);

					gridView.Adapter = videosAdapter;
				}
				else
				{
					this.AlertUser("Failure", "Failed to load items. Please check your internet connection and try again");
				}
			}
			else
			{
				if (Topic.StartsWith("http"))
				{
					// then this is a yt channel
					this.Feeds = await Data.NewsLoader.GetFeedsByTopic(Topic, this.numArticles);
				}
				else
				{
					this.Feeds = await Data.NewsLoader.GetFeedsByTopic(Topic + "-vids", this.numArticles);
				}
			}           
			if (!IsAdded) return;

			if (this.Feeds != null && !(Topic == "Videos" && isLoading))
			{
				isLoading = false;
				videosAdapter = new Zalreria.Adapters.VideosAdapter(
				base.Activity, Feeds);

				gridView.Adapter = videosAdapter;
			}
			else if (Topic != "Videos")
			{
				this.AlertUser("Failure", "Failed to load items. Please check your internet connection and try again");
			}

			// Always cleared so the pull-to-refresh spinner stops whether the load succeeded or
			// failed.
			swipeLayout.Refreshing = false;
		}

	}
}
