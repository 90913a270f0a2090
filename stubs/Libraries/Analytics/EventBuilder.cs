// Stand-in for Google Analytics' event hit builder (namespace Android.Gms.Analytics.HitBuilders): the fields of one event hit.
using System.Collections.Generic;

namespace Android.Gms.Analytics.HitBuilders {

	public partial class EventBuilder : Java.Lang.Object {
		readonly Dictionary<string, string> fields = new Dictionary<string, string> ();

		public EventBuilder SetCategory (string category) { fields ["category"] = category; return this; }

		public EventBuilder SetAction (string action) { fields ["action"] = action; return this; }

		public EventBuilder SetLabel (string label) { fields ["label"] = label; return this; }

		public IDictionary<string, string> Build () => new Dictionary<string, string> (fields);
	}
}
