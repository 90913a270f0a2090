// Stand-in for the device's main (UI) thread: one dedicated thread with a message queue, also its SynchronizationContext.
using System;
using System.Collections.Generic;
using System.Threading;

namespace AndroidDevice {

	public static class MainThread {
		static readonly object gate = new object ();
		static readonly Queue<Action> queue = new Queue<Action> ();
		static Thread thread;
		static int pending, busy, posted;

		public static bool IsCurrent => Thread.CurrentThread == thread;

		public static void Post (Action action)
		{
			lock (gate) {
				Start ();
				queue.Enqueue (action);
				posted++;
				Monitor.PulseAll (gate);
			}
		}

		public static void Send (Action action)
		{
			if (IsCurrent) {
				action ();
				return;
			}
			Exception error = null;
			using (var done = new ManualResetEventSlim ()) {
				Post (() => { try { action (); } catch (Exception e) { error = e; } finally { done.Set (); } });
				done.Wait ();
			}
			if (error != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (error).Throw ();
		}

		// Idle: the queue empty, no message running, no async void method pending, and nothing posted for a short while
		// (work finishing on other threads posts its results a moment later).
		public static bool RunUntilIdle (TimeSpan limit)
		{
			var end = DateTime.UtcNow + limit;
			lock (gate) {
				Start ();
				while (DateTime.UtcNow < end) {
					int seen = posted;
					bool idle = queue.Count == 0 && busy == 0 && pending == 0;
					Monitor.Wait (gate, idle ? 20 : 50);
					if (idle && seen == posted && queue.Count == 0 && busy == 0 && pending == 0)
						return true;
				}
				return false;
			}
		}

		// Runs the queue from inside a message for a while: the app's other work goes on meanwhile, as between two touch events.
		internal static void RunFor (TimeSpan time)
		{
			var end = DateTime.UtcNow + time;
			while (DateTime.UtcNow < end) {
				Action action;
				lock (gate) {
					if (queue.Count == 0) {
						var left = end - DateTime.UtcNow;
						if (left > TimeSpan.Zero)
							Monitor.Wait (gate, left);
						continue;
					}
					action = queue.Dequeue ();
				}
				try {
					action ();
				} catch (Exception e) {
					LastError = e;
					Console.Error.WriteLine ("main thread: " + e);
				}
			}
		}

		public static Exception LastError { get; internal set; }

		internal static void Reset ()
		{
			lock (gate) {
				queue.Clear ();
				pending = 0;
				LastError = null;
			}
		}

		static void Start ()
		{
			if (thread != null)
				return;
			thread = new Thread (Loop) { IsBackground = true, Name = "main" };
			thread.Start ();
		}

		static void Loop ()
		{
			SynchronizationContext.SetSynchronizationContext (new Context ());
			while (true) {
				Action action;
				lock (gate) {
					while (queue.Count == 0)
						Monitor.Wait (gate);
					action = queue.Dequeue ();
					busy++;
				}
				try {
					action ();
				} catch (Exception e) {
					LastError = e;
					Console.Error.WriteLine ("main thread: " + e);
				} finally {
					lock (gate) {
						busy--;
						Monitor.PulseAll (gate);
					}
				}
			}
		}

		sealed class Context : SynchronizationContext {
			public override void Post (SendOrPostCallback d, object state) => MainThread.Post (() => d (state));
			public override void Send (SendOrPostCallback d, object state) => MainThread.Send (() => d (state));
			public override SynchronizationContext CreateCopy () => this;

			public override void OperationStarted ()
			{
				lock (gate)
					pending++;
			}

			public override void OperationCompleted ()
			{
				lock (gate) {
					if (pending > 0)
						pending--;
					Monitor.PulseAll (gate);
				}
			}
		}
	}
}
