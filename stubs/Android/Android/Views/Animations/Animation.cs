// Stand-in for android.view.animation.Animation: only the end event's arguments are named by the app.
using System;

namespace Android.Views.Animations {

	public abstract partial class Animation : Java.Lang.Object {
		public partial class AnimationEndEventArgs : EventArgs {
		}
	}
}
