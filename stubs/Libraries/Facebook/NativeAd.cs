// Stand-in for Facebook Audience Network native ads (Xamarin.Facebook.Ads): LoadAd delivers a loaded ad with plain text fields to its listener, on the main thread;
// a tap on the view registered for it opens the ad, sent to another app.
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Xamarin.Facebook.Ads {

	public partial interface IAd : IJavaObject {
	}

	public partial interface IAdListener : IJavaObject {
		void OnAdLoaded (IAd ad);
		void OnAdClicked (IAd ad);
		void OnError (IAd ad, AdError error);
	}

	public partial class AdError : Java.Lang.Object {
	}

	public partial class NativeAd : Java.Lang.Object, IAd {
		static int loaded;
		readonly Context context;
		readonly string placementId;
		IAdListener listener;
		int number;

		public NativeAd (Context context, string placementId) { this.context = context; this.placementId = placementId; }

		public string AdTitle { get; private set; }
		public string AdBody { get; private set; }

		public void SetAdListener (IAdListener adListener) => listener = adListener;

		// The ad arrives after a network round trip (the device waits for it), on the main thread.
		public void LoadAd (Java.Util.EnumSet mediaCacheFlags)
		{
			var context = SynchronizationContext.Current;
			context?.OperationStarted ();
			Task.Delay (500).ContinueWith (_ => AndroidDevice.MainThread.Post (() => {
				try {
					int n = number = ++loaded;
					AdTitle = "Sample ad " + n;
					AdBody = "Ad " + n + " for placement " + placementId;
					listener?.OnAdLoaded (this);
				} finally {
					context?.OperationCompleted ();
				}
			}));
		}

		// The view's taps are the ad's from now on: the listener hears of the click and the ad's page opens.
		public void RegisterViewForInteraction (View view) => view.SetOnClickListener (new AdClick { Ad = this });

		class AdClick : Java.Lang.Object, View.IOnClickListener {
			public NativeAd Ad;

			public void OnClick (View v)
			{
				Ad.listener?.OnAdClicked (Ad);
				Ad.context.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("http://ads.example/" + Ad.placementId + "/" + Ad.number)));
			}
		}

		public sealed partial class MediaCacheFlag : Java.Lang.Enum {
			MediaCacheFlag () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

			public static MediaCacheFlag Image { get; } = new MediaCacheFlag ();
		}
	}

	[Register ("com/facebook/ads/MediaView", DoNotGenerateAcw = true)]
	public partial class MediaView : ViewGroup {
		NativeAd ad;

		protected MediaView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public MediaView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public virtual void SetNativeAd (NativeAd nativeAd) => ad = nativeAd;

		protected internal override string ScreenState () => ad == null ? base.ScreenState () : "ad media: " + ad.AdTitle;
	}
}
