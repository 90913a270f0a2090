// Stand-in for the device itself: what is on screen, what went to other apps, its data folder, country and installed apps;
// it boots an app assembly and runs it (DESIGN.md 4).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace AndroidDevice {

	public partial class Phone : IDisposable {
		public static Phone Current { get; private set; } = new Phone ();

		public List<object> Overlays = new List<object> ();
		public List<string> Sent = new List<string> ();
		public List<string> Hits = new List<string> ();
		public List<string> Media = new List<string> ();
		public string DataDir;
		public string Country;
		public HashSet<string> Installed = new HashSet<string> ();

		public TimeSpan IdleLimit = TimeSpan.FromSeconds (60);

		internal Assembly App;
		internal ResourceTable Table;
		internal Android.Content.Res.Resources Resources;
		internal readonly Android.Content.PM.PackageManager Packages = new Android.Content.PM.PackageManager.Device ();
		internal readonly ContentResolver Content = new ContentResolver.Device ();
		internal string PackageName, VersionName, AppLabel;
		internal Application Application;
		readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences> ();

		// Boots the app: resources next to its assembly, storage in dataDir (HOME is <dataDir>/files; .NET's Personal folder is then
		// <dataDir>/files/Documents), the [Application] class created and told OnCreate, then the MainLauncher activity started; runs until idle.
		public static Phone Boot (Assembly app, string dataDir = null, string country = null, params string [] installed)
		{
			Current?.Shutdown ();
			var phone = new Phone { App = app, DataDir = Path.GetFullPath (dataDir ?? "device-data"), Country = country };
			phone.Installed.UnionWith (installed);
			Current = phone;
			MainThread.Reset ();
			Android.Views.LayoutInflater.Reset ();
			var home = Path.Combine (phone.DataDir, "files");
			Directory.CreateDirectory (Path.Combine (home, "Documents"));
			System.Environment.SetEnvironmentVariable ("HOME", home);
			phone.Table = new ResourceTable (app);
			phone.Resources = new Android.Content.Res.Resources (phone.Table);
			var manifest = Path.Combine (phone.Table.AppDir, "Properties", "AndroidManifest.xml");
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var root = File.Exists (manifest) ? XDocument.Load (manifest).Root : new XElement ("manifest");
			phone.PackageName = (string) root.Attribute ("package") ?? app.GetName ().Name.ToLowerInvariant ();
			phone.VersionName = (string) root.Attribute (android + "versionName") ?? "1.0";
			phone.AppLabel = phone.Resources.Text ((string) root.Element ("application")?.Attribute (android + "label")) ?? app.GetName ().Name;
			MainThread.Send (phone.Start);
			phone.Idle ();
			return phone;
		}

		void Start ()
		{
			var types = App.GetTypes ();
			var appType = types.FirstOrDefault (t => t.IsSubclassOf (typeof (Application)) && t.GetCustomAttribute<ApplicationAttribute> () != null)
				?? types.FirstOrDefault (t => t.IsSubclassOf (typeof (Application)));
			Application = appType == null ? new DefaultApplication () : (Application) Activator.CreateInstance (appType,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }, null);
			Application.Attach (new DeviceContext ());
			Application.OnCreate ();
			var main = types.FirstOrDefault (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			if (main != null)
				StartActivity (new Intent (Application, main));
		}

		// Runs the main thread until its queue is empty and no async void method is pending (false when the limit passes first).
		public bool Idle () => MainThread.RunUntilIdle (IdleLimit);

		internal IEnumerable<Assembly> Assemblies ()
		{
			var seen = new Dictionary<string, Assembly> ();
			void Walk (Assembly a)
			{
				if (!seen.TryAdd (a.FullName, a))
					return;
				foreach (var r in a.GetReferencedAssemblies ())
					try {
						Walk (Assembly.Load (r));
					} catch (FileNotFoundException) {
					}
			}
			Walk (App ?? typeof (Phone).Assembly);
			Walk (typeof (Phone).Assembly);
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
				seen.TryAdd (a.FullName, a);
			return seen.Values;
		}

		internal ISharedPreferences Preferences (string name)
		{
			lock (preferences) {
				if (!preferences.TryGetValue (name, out var p))
					preferences [name] = p = new SharedPreferences (Path.Combine (DataDir ?? ".", "shared_prefs", name + ".xml"));
				return p;
			}
		}

		// Ends the app: every activity destroyed, then the platform's state dropped so that another device can boot.
		public void Shutdown ()
		{
			if (App == null)
				return;
			MainThread.Send (() => {
				foreach (var a in Enumerable.Reverse (stack).ToList ())
					Destroy (a, false);
				stack.Clear ();
			});
			Idle ();
			App = null;
		}

		public void Dispose () => Shutdown ();

		sealed class DeviceContext : Context {
		}

		sealed class DefaultApplication : Application {
			public DefaultApplication () : base (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer) { }
		}
	}
}
