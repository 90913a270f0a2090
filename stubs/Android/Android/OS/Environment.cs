// Stand-in for android.os.Environment: the device's shared storage is <data>/sdcard.
namespace Android.OS {

	public static partial class Environment {
		public static Java.IO.File ExternalStorageDirectory {
			get {
				var path = System.IO.Path.Combine (AndroidDevice.Phone.Current.DataDir ?? ".", "sdcard");
				System.IO.Directory.CreateDirectory (path);
				return new Java.IO.File (path);
			}
		}
	}
}
