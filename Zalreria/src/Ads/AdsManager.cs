using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Facebook.Ads;
using Java.Util;
using Zalreria.Data;
using Android.Content;
using System.Collections.Generic;

namespace Zalreria.Ads
{
    /// <summary>
    /// Loads Facebook native ads one at a time until adsToLoad attempts have finished, whether each
    /// attempt succeeded or failed. Each loaded ad is stored under a list index spaced interval
    /// apart from startIndex. After the last attempt, an ADS_LOADED broadcast tells the UI to read
    /// Ads. LoadAd starts the chain, and each callback decides whether to issue the next request.
    /// </summary>
    public class AdsManager : Java.Lang.Object, IAdListener
    {
        /// <summary>
        /// loadAttempts counts successes and errors alike, so a run of failures still ends the
        /// chain after adsToLoad attempts. When adsToLoad is 0 or 1, the first callback broadcasts
        /// at once.
        /// </summary>
        int adsToLoad = 0, interval = 0, startIndex = 0, loadAttempts;
        NativeAd nativeAd = null;
		Activity activity;
        public Dictionary<int, NativeAd> Ads = new Dictionary<int, NativeAd>();
        public AdsManager(Activity activity, int adsToLoad, int interval, int startIndex)
        {
            this.activity = activity;
            this.adsToLoad = adsToLoad;
            this.interval = interval;
            this.startIndex = startIndex;
            Ads = new Dictionary<int, NativeAd>();
        }

        public void LoadAd()
        {
            nativeAd = new NativeAd(activity, "YOUR_PLACEMENT_ID");
            nativeAd.SetAdListener(this);
            nativeAd.LoadAd(EnumSet.Of(NativeAd.MediaCacheFlag.Image));
        }

        /// <summary>
        /// Ignores any callback that is not for the ad currently being loaded.
        /// </summary>
        public void OnAdLoaded(IAd ad)
        {
            if (nativeAd == null || nativeAd != ad)
            {
                return;
            }

            // Add to collection
            var index = GetNextDictionaryKey();
            // Clearing nativeAd afterwards means a repeated callback for the same ad is dropped by
            // the check above.
            this.Ads.Add(index, nativeAd);

            // Clean-up
            nativeAd = null;

            // Check if ad loading should continue
            loadAttempts++;
            if (loadAttempts < adsToLoad)
            {
                LoadAd();
                return;
            }

			// Notify UI
            var intent = new Intent("ADS_LOADED");
			activity.SendBroadcast(intent);
        }

        public void OnAdClicked(IAd p0)
        {
        }

        public void OnError(IAd ad, AdError error)
        {
            // Check if ad loading should continue
            loadAttempts++;
            if (loadAttempts < adsToLoad)
            {
                LoadAd();
                return;
            }

            // Notify UI
            var intent = new Intent("ADS_LOADED");
            activity.SendBroadcast(intent);
        }

        /// <summary>
        /// Keys grow with the number of ads stored so far. For example, with startIndex 3 and
        /// interval 5, the keys are 3, 8 and 13. Failed attempts do not use up a slot.
        /// </summary>
        private int GetNextDictionaryKey()
        {
            if (this.Ads.Count == 0)
            {
                return startIndex;
            }

            return startIndex + (this.Ads.Count * interval);
        }
    }
}
