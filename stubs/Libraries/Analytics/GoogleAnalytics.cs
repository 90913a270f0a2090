// Stand-in for Google Analytics (Android.Gms.Analytics): a tracker whose hits go to the device's list of hits, which the screen shows.
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Gms.Analytics {

	public partial class GoogleAnalytics : Java.Lang.Object {
		static GoogleAnalytics instance;
		int dispatchPeriod;
		Android.App.Application reportedApplication;

		public static GoogleAnalytics GetInstance (Context context) => instance ??= new GoogleAnalytics ();

		public void SetLocalDispatchPeriod (int dispatchPeriodInSeconds) => dispatchPeriod = dispatchPeriodInSeconds;

		public void EnableAutoActivityReports (Android.App.Application application) => reportedApplication = application;

		public Tracker NewTracker (string trackingId) => new Tracker (trackingId);
	}

	public partial class Tracker : Java.Lang.Object {
		readonly string trackingId;
		bool exceptionReporting, advertisingIdCollection, autoActivityTracking;

		internal Tracker (string trackingId) { this.trackingId = trackingId; }

		// The device shows it as "hit: category=..., action=..., label=...".
		public void Send (IDictionary<string, string> @params)
		{
			// Unlike the real tracker, which sends hits to Google's servers, this stub only
			// appends them to the device's list.
			var hits = AndroidDevice.Phone.Current.Hits;
			lock (hits)
				hits.Add (string.Join (", ", @params.Select (p => p.Key + "=" + p.Value)));
		}

		public void EnableExceptionReporting (bool enable) => exceptionReporting = enable;

		public void EnableAdvertisingIdCollection (bool enabled) => advertisingIdCollection = enabled;

		public void EnableAutoActivityTracking (bool enabled) => autoActivityTracking = enabled;
	}
}
