// Stand-in for android.content.Context: the app's handle on the device (resources, preferences, services, activities).
using System;
using AndroidDevice;

namespace Android.Content {

	public abstract partial class Context : Java.Lang.Object {
		public const string LayoutInflaterService = "layout_inflater";
		public const string SearchService = "search";
		public const string TelephonyService = "phone";

		protected Context () { }
		protected Context (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// Only these three names give a service here; any other, which Android would serve, such
		/// as connectivity, gives null.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case LayoutInflaterService: return new Android.Views.LayoutInflater (this);
			case SearchService: return new Android.App.SearchManager ();
			case TelephonyService: return new Android.Telephony.TelephonyManager ();
			}
			return null;
		}

		public Android.Content.Res.Resources Resources => Phone.Current.Resources;
		public Android.Content.Res.AssetManager Assets => Phone.Current.Resources.Assets;
		public Android.Content.PM.PackageManager PackageManager => Phone.Current.Packages;
		public string PackageName => Phone.Current.PackageName;
		public ContentResolver ContentResolver => Phone.Current.Content;
		public Android.Content.Res.Resources.Theme Theme => Phone.Current.Resources.AppTheme;
		public Context ApplicationContext => Phone.Current.Application;

		public ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => Phone.Current.Preferences (name);

		public virtual void StartActivity (Intent intent) => Phone.Current.StartActivity (intent);
		public void StartActivity (Type type) => StartActivity (new Intent (this, type));

		public void SendBroadcast (Intent intent) => Phone.Current.SendBroadcast (intent);
		public Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) => Phone.Current.RegisterReceiver (this, receiver, filter);
		public void UnregisterReceiver (BroadcastReceiver receiver) => Phone.Current.UnregisterReceiver (receiver);
	}
}
