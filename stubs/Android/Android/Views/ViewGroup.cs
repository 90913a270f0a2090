// Stand-in for android.view.ViewGroup: a view that keeps child views.
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views {

	public partial class ViewGroup : View {
		internal readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }
		public ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ViewGroup (System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		public virtual void AddView (View child) { children.Add (child); child.Parent = this; }
	}

	public partial class View {
		public ViewGroup Parent { get; internal set; }
	}
}
