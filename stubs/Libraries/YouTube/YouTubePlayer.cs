// Stand-in for the YouTube Android player (Com.Google.Android.Youtube.Player): the view initializes at once with a player that records what it is asked and shows it.
using System;
using Android.Runtime;
using Android.Util;

namespace Com.Google.Android.Youtube.Player {

	[Register ("com/google/android/youtube/player/YouTubeBaseActivity", DoNotGenerateAcw = true)]
	public partial class YouTubeBaseActivity : global::Android.App.Activity {
	}

	public partial interface IYouTubePlayerOnInitializedListener : IJavaObject {
		void OnInitializationFailure (IYouTubePlayerProvider provider, YouTubeInitializationResult result);
		void OnInitializationSuccess (IYouTubePlayerProvider provider, IYouTubePlayer player, bool wasRestored);
	}

	public partial interface IYouTubePlayerProvider : IJavaObject {
	}

	public sealed partial class YouTubeInitializationResult : Java.Lang.Enum {
		YouTubeInitializationResult () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
	}

	public partial interface IYouTubePlayer : IJavaObject {
		void LoadVideo (string videoId);
		void CueVideo (string videoId);
		void SetFullscreen (bool fullscreen);
	}

	[Register ("com/google/android/youtube/player/YouTubePlayerView", DoNotGenerateAcw = true)]
	public partial class YouTubePlayerView : global::Android.Views.ViewGroup, IYouTubePlayerProvider {
		Player player;

		public YouTubePlayerView (global::Android.Content.Context context, IAttributeSet attrs) : base (context, attrs) { }

		/// <summary>
		/// The key is ignored and success always follows; the real view can report failure, as when
		/// the YouTube app is missing.
		/// </summary>
		public void Initialize (string developerKey, IYouTubePlayerOnInitializedListener listener)
		{
			player = new Player ();
			AndroidDevice.MainThread.Post (() => listener.OnInitializationSuccess (this, player, false));
		}

		protected internal override string ScreenState () => player?.State ?? base.ScreenState ();

		sealed class Player : Java.Lang.Object, IYouTubePlayer {
			string videoId;
			bool playing, fullscreen;

			public void LoadVideo (string videoId)
			{
				this.videoId = videoId;
				playing = true;
			}

			public void CueVideo (string videoId)
			{
				this.videoId = videoId;
				playing = false;
			}

			public void SetFullscreen (bool fullscreen) => this.fullscreen = fullscreen;

			internal string State => videoId == null ? "player ready" : (playing ? "playing " : "cued ") + videoId + (fullscreen ? ", fullscreen" : "");
		}
	}
}
