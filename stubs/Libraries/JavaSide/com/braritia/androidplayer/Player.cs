// Java-side stand-in for com.braritia.androidplayer.Player: plays its actions, step after step (then) and round after round (loop),
// frame by frame on the thread that called play (its SynchronizationContext, when it has one), and tells the listeners.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;

namespace JavaSide.AndroidPlayer {

	[JavaClass ("com/braritia/androidplayer/Player")]
	sealed class Player {
		const int FrameMillis = 16;
		readonly List<List<BaseAction>> steps = new List<List<BaseAction>> { new List<BaseAction> () };
		int rounds = 1;
		IntPtr startListener, endListener;

		[JavaMember ("init")]
		static Player Init () => new Player ();

		// The action runs together with the others of the current step.
		[JavaMember ("animate")]
		Player Animate (BaseAction action)
		{
			steps [^1].Add (action);
			return this;
		}

		// The actions animated from here on start when those before have ended.
		[JavaMember ("then")]
		Player Then ()
		{
			steps.Add (new List<BaseAction> ());
			return this;
		}

		// The whole sequence plays this many times.
		[JavaMember ("loop")]
		Player Loop (int times)
		{
			rounds = Math.Max (1, times);
			return this;
		}

		[JavaMember ("setPlayerStartListener")]
		Player SetPlayerStartListener (IntPtr listener)
		{
			startListener = listener;
			return this;
		}

		[JavaMember ("setPlayerEndListener")]
		Player SetPlayerEndListener (IntPtr listener)
		{
			endListener = listener;
			return this;
		}

		// The first frame runs at once; the device counts the animation as work in progress until it ends.
		[JavaMember ("play")]
		void Play ()
		{
			var context = SynchronizationContext.Current;
			context?.OperationStarted ();
			Drive (Frames ().GetEnumerator (), context);
		}

		static void Drive (IEnumerator<int> frames, SynchronizationContext context)
		{
			if (context == null) {
				while (frames.MoveNext ())
					Thread.Sleep (frames.Current);
			} else if (frames.MoveNext ())
				Task.Delay (frames.Current).ContinueWith (t => context.Post (state => Drive (frames, context), null));
			else
				context.OperationCompleted ();
		}

		// Runs each frame and yields the milliseconds until the next one.
		IEnumerable<int> Frames ()
		{
			if (startListener != IntPtr.Zero)
				Jni.Call (startListener, "onStart", "()V");
			for (int round = 0; round < rounds; round++) {
				foreach (var step in steps.Where (s => s.Count > 0)) {
					foreach (var action in step)
						action.Start ();
					int length = step.Max (a => a.Duration);
					var clock = Stopwatch.StartNew ();
					for (long now = 0; ; now = clock.ElapsedMilliseconds) {
						foreach (var action in step)
							action.Apply (now);
						if (now >= length)
							break;
						yield return (int) Math.Min (FrameMillis, length - now);
					}
				}
			}
			if (endListener != IntPtr.Zero)
				Jni.Call (endListener, "onEnd", "()V");
		}
	}
}
