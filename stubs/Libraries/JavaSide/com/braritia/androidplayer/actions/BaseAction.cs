// Java-side stand-in for com.braritia.androidplayer.actions.BaseAction: an animation the Player runs for its duration.
using Android.Runtime;

namespace JavaSide.AndroidPlayer {

	[JavaClass ("com/braritia/androidplayer/actions/BaseAction")]
	abstract class BaseAction {
		internal int Duration = 300;

		// At the start of its step.
		internal abstract void Start ();

		// Each frame, with the milliseconds since the start.
		internal abstract void Apply (long elapsed);
	}
}
