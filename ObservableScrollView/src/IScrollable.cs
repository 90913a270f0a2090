/*
 * Binds a Java interface for views whose vertical scroll position can be read and set, and which
 * accept a callback listener and a ViewGroup for touch interception. ObservableGridView and
 * ObservableScrollView implement it by forwarding each member to their Java peer.
 */
using System;
using Android.Runtime;
using Android.Views;

namespace Com.Github.Solberen.Android.Observablescrollview {

	[global::Android.Runtime.Register ("com/github/solberen/android/observablescrollview/Scrollable", "", "Com.Github.Solberen.Android.Observablescrollview.IScrollableInvoker")]
	public interface IScrollable : IJavaObject {

		/// <summary>
		/// Only a getter is bound, so moving the scroll position goes through ScrollVerticallyTo.
		/// </summary>
		int CurrentScrollY {
			[global::Android.Runtime.Register ("getCurrentScrollY", "()I", "GetGetCurrentScrollYHandler:Com.Github.Solberen.Android.Observablescrollview.IScrollableInvoker, ObservableScrollView")]
			get;
		}

		[global::Android.Runtime.Register ("scrollVerticallyTo", "(I)V", "GetScrollVerticallyTo_IHandler:Com.Github.Solberen.Android.Observablescrollview.IScrollableInvoker, ObservableScrollView")]
		void ScrollVerticallyTo (int p0);

		/// <summary>
		/// The callbacks object crosses to Java as a Java reference, so it must be an
		/// IJavaObject-backed IObservableScrollViewCallbacks.
		/// </summary>
		[global::Android.Runtime.Register ("setScrollViewCallbacks", "(Lcom/github/solberen/android/observablescrollview/ObservableScrollViewCallbacks;)V", "GetSetScrollViewCallbacks_Lcom_github_solberen_android_observablescrollview_ObservableScrollViewCallbacks_Handler:Com.Github.Solberen.Android.Observablescrollview.IScrollableInvoker, ObservableScrollView")]
		void SetScrollViewCallbacks (global::Com.Github.Solberen.Android.Observablescrollview.IObservableScrollViewCallbacks p0);

		[global::Android.Runtime.Register ("setTouchInterceptionViewGroup", "(Landroid/view/ViewGroup;)V", "GetSetTouchInterceptionViewGroup_Landroid_view_ViewGroup_Handler:Com.Github.Solberen.Android.Observablescrollview.IScrollableInvoker, ObservableScrollView")]
		void SetTouchInterceptionViewGroup (global::Android.Views.ViewGroup p0);

	}
}
