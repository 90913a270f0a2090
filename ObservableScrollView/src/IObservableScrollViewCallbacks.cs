/*
 * Declares the managed side of a Java callback interface that a scrollable view calls on a down
 * motion event, on a scroll change, and on an up or cancel event that carries a ScrollState. A
 * managed class that implements it can be passed to IScrollable.SetScrollViewCallbacks. The
 * Register attributes route Java calls to its methods through the named invoker type.
 */
using System;
using Android.Runtime;

namespace Com.Github.Solberen.Android.Observablescrollview {

	[global::Android.Runtime.Register ("com/github/solberen/android/observablescrollview/ObservableScrollViewCallbacks", "", "Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacksInvoker")]
	public interface IObservableScrollViewCallbacks : IJavaObject {

		[global::Android.Runtime.Register ("onDownMotionEvent", "()V", "GetOnDownMotionEventHandler:Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacksInvoker, ObservableScrollView")]
		void OnDownMotionEvent ();

		/// <summary>
		/// The JNI signature (IZZ)V maps p0 to a Java int and p1 and p2 to Java booleans, with no
		/// return value.
		/// </summary>
		[global::Android.Runtime.Register ("onScrollChanged", "(IZZ)V", "GetOnScrollChanged_IZZHandler:Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacksInvoker, ObservableScrollView")]
		void OnScrollChanged (int p0, bool p1, bool p2);

		[global::Android.Runtime.Register ("onUpOrCancelMotionEvent", "(Lcom/github/solberen/android/observablescrollview/ScrollState;)V", "GetOnUpOrCancelMotionEvent_Lcom_github_solberen_android_observablescrollview_ScrollState_Handler:Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacksInvoker, ObservableScrollView")]
		void OnUpOrCancelMotionEvent (global::Com.Github.Solberen.Android.Observablescrollview.ScrollState p0);

	}
}
