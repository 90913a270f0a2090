// Stand-in for the device itself: what is on screen, what went to other apps, its data folder, country and installed apps.
using System.Collections.Generic;

namespace AndroidDevice {

	public partial class Phone {
		public static Phone Current { get; private set; } = new Phone ();

		public List<object> Overlays = new List<object> ();
		public List<string> Sent = new List<string> ();
		public List<string> Hits = new List<string> ();
		public string DataDir;
		public string Country;
		public HashSet<string> Installed = new HashSet<string> ();
	}
}
