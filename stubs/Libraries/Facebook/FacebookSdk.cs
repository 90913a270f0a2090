// Stand-in for the Facebook SDK's start-up calls (Xamarin.Facebook, Xamarin.Facebook.AppEvents): they keep what they were given and send nothing.
using Android.Content;

namespace Xamarin.Facebook {

	public partial class FacebookSdk {
		static Context applicationContext;

		public static void SdkInitialize (Context applicationContext) => FacebookSdk.applicationContext = applicationContext;
	}
}

namespace Xamarin.Facebook.AppEvents {

	public partial class AppEventsLogger {
		static Context activated;

		public static void ActivateApp (Context context) => activated = context;
	}
}
