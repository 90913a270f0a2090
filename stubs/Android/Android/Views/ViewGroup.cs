// Stand-in for android.view.ViewGroup: a view that keeps child views and gives them layout parameters.
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views {

	[Android.Runtime.Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public partial class ViewGroup : View {
		internal readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }
		public ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ViewGroup (System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;

		public virtual void AddView (View child)
		{
			// A child that already has a parent is moved here, where Android throws
			// IllegalStateException.
			child.Parent?.children.Remove (child);
			children.Add (child);
			child.Parent = this;
			child.LaidOut ();
		}

		internal void RemoveAllViews ()
		{
			foreach (var child in children)
				child.Parent = null;
			children.Clear ();
		}

		// The layout parameters this kind of group gives its children (the inflater uses it for layout_width/height).
		internal virtual LayoutParams NewLayoutParams (int width, int height) => new MarginLayoutParams (width, height);

		internal override View FindViewTraversal (int id)
		{
			if (Id == id)
				return this;
			foreach (var child in children) {
				var found = child.FindViewTraversal (id);
				if (found != null)
					return found;
			}
			return null;
		}

		internal override void LaidOut ()
		{
			base.LaidOut ();
			foreach (var child in children.ToArray ())
				child.LaidOut ();
		}

		public partial class LayoutParams : Java.Lang.Object {
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public partial class MarginLayoutParams : LayoutParams {
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			public int TopMargin { get; set; }
		}
	}

	public partial class View {
		public ViewGroup Parent { get; internal set; }
	}
}
