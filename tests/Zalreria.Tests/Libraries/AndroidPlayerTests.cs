/*
 * Checks the property-animation player. An action built with PropertyAction's builder is passed to
 * Player, which runs it on the main thread and reports to the start and end listeners. Each test
 * sets up inside MainThread.Send, then pumps the main thread with RunUntilIdle. It then checks the
 * elapsed time, the view values and the recorded listener calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.Content;
using Android.Views;
using AndroidDevice;
using Com.Braritia.Androidplayer;
using Com.Braritia.Androidplayer.Actions.Property;
using Com.Braritia.Androidplayer.Listeners;
using Xunit;

namespace Zalreria.Tests.Libraries {

	public class AndroidPlayerTests {
		/// <summary>
		/// One instance can serve as both listeners, and its single list keeps their calls in
		/// order.
		/// </summary>
		class Listener : Java.Lang.Object, IPlayerStartListener, IPlayerEndListener {
			public readonly List<string> Calls = new List<string> ();
			public void OnStart () => Calls.Add ("start");
			public void OnEnd () => Calls.Add ("end");
		}

		[Fact]
		public void PlayTakesTheViewFromTheBuilderValuesToItsOwnOverTheDurationThenCallsTheEndListener ()
		{
			var view = new View ((Context) null) { Alpha = 0.8f, TranslationY = 10 };
			var listener = new Listener ();
			(float Alpha, float TranslationY) first = default;
			var clock = Stopwatch.StartNew ();
			MainThread.Send (() => {
				// The builder's values are where the animation starts, and the view's own values
				// are where it ends. Right after Play the view shows alpha 0 and translation 500.
				// Once the main thread has run, it is back to 0.8 and 10.
				var action = PropertyAction.NewPropertyAction (view).TranslationY (500).Duration (120).Alpha (0).Build ();
				Player.Init ().Animate (action).SetPlayerEndListener (listener).Play ();
				first = (view.Alpha, view.TranslationY);
			});
			// Nothing has ended before the main thread is pumped, so Play only schedules the run.
			Assert.Empty (listener.Calls);
			Assert.True (MainThread.RunUntilIdle (TimeSpan.FromSeconds (5)));
			// For a 120 ms duration, the check only requires 110 ms to have passed.
			Assert.True (clock.ElapsedMilliseconds >= 110);
			Assert.Equal ((0f, 500f), first);
			Assert.Equal ((0.8f, 10f), (view.Alpha, view.TranslationY));
			Assert.Equal (new [] { "end" }, listener.Calls);
		}

		[Fact]
		public void ThenStartsTheNextActionsWhenTheFirstHaveEndedAndLoopRepeatsTheSequence ()
		{
			var first = new View ((Context) null);
			var second = new View ((Context) null);
			var listener = new Listener ();
			(float, float) atStart = default;
			var clock = Stopwatch.StartNew ();
			MainThread.Send (() => {
				// Then splits the run into two stages that take 40 ms each, so one pass lasts 80
				// ms. The 150 ms bound below shows that Loop ran the sequence more than once.
				Player.Init ()
					.Animate (PropertyAction.NewPropertyAction (first).Alpha (0).Duration (40).Build ())
					.Then ()
					.Animate (PropertyAction.NewPropertyAction (second).Alpha (0).Duration (40).Build ())
					.Loop (2)
					.SetPlayerStartListener (listener).SetPlayerEndListener (listener)
					.Play ();
				// Only the first stage has started, so the first view already holds its builder
				// value 0 and the second still holds 1.
				atStart = (first.Alpha, second.Alpha);
			});
			Assert.True (MainThread.RunUntilIdle (TimeSpan.FromSeconds (5)));
			Assert.Equal ((0f, 1f), atStart);
			Assert.True (clock.ElapsedMilliseconds >= 150);
			Assert.Equal ((1f, 1f), (first.Alpha, second.Alpha));
			// Start and end are each reported once for the whole looped run, not once per stage or
			// pass.
			Assert.Equal (new [] { "start", "end" }, listener.Calls);
		}
	}
}
