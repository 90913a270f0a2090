// Stand-in for android.content.pm.PackageManager: the app's own package (from its manifest) and the packages the device was told are installed.
using System;
using AndroidDevice;

namespace Android.Content.PM {

	public abstract partial class PackageManager : Java.Lang.Object {
		/// <summary>
		/// Only the app's own package is found here, and flags are ignored; Android finds any
		/// installed package.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			if (packageName != Phone.Current.PackageName)
				throw new NameNotFoundException (packageName);
			return new PackageInfo { VersionName = Phone.Current.VersionName };
		}

		public ApplicationInfo GetApplicationInfo (string packageName, PackageInfoFlags flags)
		{
			if (packageName != Phone.Current.PackageName && !Phone.Current.Installed.Contains (packageName))
				throw new NameNotFoundException (packageName);
			return new ApplicationInfo ();
		}

		public partial class NameNotFoundException : Exception {
			public NameNotFoundException (string name) : base (name) { }
		}

		internal sealed class Device : PackageManager {
		}
	}

	public partial class PackageInfo : Java.Lang.Object {
		public string VersionName { get; internal set; }
	}

	public partial class ApplicationInfo : Java.Lang.Object {
	}

	[Flags]
	public enum PackageInfoFlags {
		Providers = 8,
	}

	public enum ScreenOrientation {
		SensorLandscape = 6,
	}
}
