/*
 * Checks three parts of the observable scroll view library. ObservableWebView reports scrolls made
 * in code to its callbacks. ScrollState acts like the Java enum it binds. ScrollUtils.GetFloat
 * clamps a value to a range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Com.Github.Solberen.Android.Observablescrollview;
using Xunit;

namespace Zalreria.Tests.Libraries {

	public class ObservableScrollViewTests {
		/// <summary>
		/// Records each callback as a formatted string so the order and arguments can be compared
		/// in one list.
		/// </summary>
		class Callbacks : Java.Lang.Object, IObservableScrollViewCallbacks {
			public readonly List<string> Calls = new List<string> ();
			public void OnDownMotionEvent () => Calls.Add ("down");
			public void OnScrollChanged (int scrollY, bool firstScroll, bool dragging) => Calls.Add ($"scroll {scrollY} {firstScroll} {dragging}");
			public void OnUpOrCancelMotionEvent (ScrollState state) => Calls.Add ("up " + state);
		}

		[Fact]
		public void ScrollVerticallyToReportsTheScrollToTheCallbacksAndCurrentScrollYFollows ()
		{
			var webView = new ObservableWebView ((Context) null, (IAttributeSet) null);
			var callbacks = new Callbacks ();
			webView.SetScrollViewCallbacks (callbacks);
			// Scrolls made in code report only OnScrollChanged, with both flags false. They raise
			// no down or up events.
			webView.ScrollVerticallyTo (120);
			webView.ScrollVerticallyTo (40);
			Assert.Equal (40, webView.CurrentScrollY);
			Assert.Equal (new [] { "scroll 120 False False", "scroll 40 False False" }, callbacks.Calls);
		}

		[Fact]
		public void ScrollStateValueOfAndValuesGiveTheJavaConstants ()
		{
			// Values lists the constants in declaration order. ValueOf and Values return the very
			// instances in the static fields, which Assert.Same checks. An unknown name throws
			// ArgumentException.
			Assert.Equal (new [] { "STOP", "UP", "DOWN" }, ScrollState.Values ().Select (s => s.ToString ()));
			Assert.Same (ScrollState.Up, ScrollState.ValueOf ("UP"));
			Assert.Same (ScrollState.Values () [2], ScrollState.Down);
			Assert.Throws<ArgumentException> (() => ScrollState.ValueOf ("LEFT"));
		}

		[Fact]
		public void ScrollUtilsGetFloatClampsToTheRange ()
		{
			// -3 clamps to the minimum 0, 7 clamps to the maximum 1, and 0.25 passes through
			// unchanged.
			Assert.Equal (new [] { 0f, 0.25f, 1f }, new [] { -3f, 0.25f, 7f }.Select (v => ScrollUtils.GetFloat (v, 0, 1)));
		}
	}
}
