/*
 * Plays one YouTube video, identified by the VideoId intent extra, full screen in sensor
 * landscape. OnCreate sets immersive mode, inflates the layout and initializes the player view
 * with this activity as the listener; the player then calls back with success or failure. On a
 * fresh initialization, the saved AUTO_PLAY preference, true by default, chooses between starting
 * playback and only cueing the video, and an analytics event records the video id.
 */
using Android.App;
using Android.Views;
using Android.OS;
using Android.Runtime;
using Android.Gms.Analytics.HitBuilders;
using Com.Google.Android.Youtube.Player;
using Android.Preferences;
using UK.CO.Chrisjenx.Calligraphy;

namespace Zalreria
{
	[Activity(Label = "XReader", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
	public class VideoPlayerActivity : YouTubeBaseActivity, IYouTubePlayerOnInitializedListener
	{
		private string videoId = "";
		private static bool loaded;

		protected override void OnCreate(Bundle bundle) 
		{
			base.OnCreate(bundle);
							
			const string apiKey = "YOUR_YOUTUBE_API_KEY";

			// Must come before SetContentView, because requesting a window feature after content
			// has been set throws.
			RequestWindowFeature(WindowFeatures.NoTitle);
			View decorView = Window.DecorView;
			int uiOptions = (int) decorView.SystemUiVisibility;
			uiOptions = (int) SystemUiFlags.Immersive;
			decorView.SystemUiVisibility = (StatusBarVisibility) uiOptions;
			
			SetContentView(Resource.Layout.videolayout);

			videoId = Intent.GetStringExtra("VideoId");

			ShowVideo(apiKey);

			loaded = true;
		}

		protected override void AttachBaseContext(Android.Content.Context @base)
		{
			base.AttachBaseContext(CalligraphyContextWrapper.Wrap(@base));
		}

		private void ShowVideo(string APIKey)
		{
			YouTubePlayerView playerView = FindViewById(Resource.Id.myPlayer).JavaCast<YouTubePlayerView>();

			// Initialize video player
			playerView.Initialize(APIKey, this);

		}
		#region IYouTubePlayerOnInitializedListener implementation

		public void OnInitializationFailure(IYouTubePlayerProvider provider, YouTubeInitializationResult result)
		{
			Android.Widget.Toast.MakeText(this, "Failed to load video. Check your internet connection and make sure you have the YouTube app installed", Android.Widget.ToastLength.Long).Show();
		}

		public void OnInitializationSuccess(IYouTubePlayerProvider provider, IYouTubePlayer player, bool wasRestored)
		{
			// It's not restored after config change, play video.
			if (!wasRestored)
			{
				bool autoplay = PreferenceManager.GetDefaultSharedPreferences(this).GetBoolean("AUTO_PLAY", true);
				if (autoplay)
				{
					player.LoadVideo(videoId);
				}
				else
				{
					// CueVideo loads the thumbnail and waits for the user to press play.
					player.CueVideo(videoId);
				}

				player.SetFullscreen(true);

				((XReader)Application).DefaultTracker.Send(new EventBuilder()
					.SetCategory("Action")
					.SetAction("Play Video")
					.SetLabel(videoId)
					.Build());
			}
		}

		#endregion
	}
}
