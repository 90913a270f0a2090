// Stand-in for android.view.View: a plain object with an id, state, a size and listeners; it draws nothing.
using System;
using Android.Content;
using Android.Util;

namespace Android.Views {

	[Android.Runtime.Register ("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object {
		int measuredWidth, measuredHeight;
		ViewTreeObserver observer;
		IOnClickListener clickListener;
		internal object background;
		internal int [] padding = new int [4];
		Context context;

		public View (Context context) { this.context = context; }
		public View (Context context, IAttributeSet attrs) : this (context) { }
		protected View (System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		// A view a binding created through the JNI constructor has no context of its own: it has its parent's.
		public Context Context { get => context ?? Parent?.Context; internal set => context = value; }
		public virtual int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public Java.Lang.Object Tag { get; set; }
		public float Alpha { get; set; } = 1;
		public float TranslationY { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public StatusBarVisibility SystemUiVisibility { get; set; }
		internal LayerType layerType;
		internal int ScrollY;

		public event EventHandler Click;
		public event EventHandler<LongClickEventArgs> LongClick;

		public void SetOnClickListener (IOnClickListener l) => clickListener = l;

		public bool PerformClick ()
		{
			if (clickListener == null && Click == null)
				return false;
			clickListener?.OnClick (this);
			Click?.Invoke (this, EventArgs.Empty);
			return true;
		}

		// A long press: the LongClick handlers first; when none handles it, the context menu registered for this view.
		public bool PerformLongClick ()
		{
			if (LongClick != null) {
				var e = new LongClickEventArgs ();
				LongClick (this, e);
				if (e.Handled)
					return true;
			}
			return ShowContextMenu ();
		}

		// Set by RegisterForContextMenu (activity or fragment): opens the context menu for this view.
		internal Func<View, bool> ContextMenuOwner;
		internal bool ShowContextMenu () => ContextMenuOwner != null && ContextMenuOwner (this);

		protected internal virtual string ScreenState () => Enabled ? null : "disabled";

		public View FindViewById (int id) => FindViewTraversal (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewTraversal (id);
		internal virtual View FindViewTraversal (int id) => Id == id ? this : null;

		public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver ();

		public void SetBackgroundColor (Android.Graphics.Color color) => background = color;
		public void SetBackgroundResource (int resid) => background = resid;
		public void SetPadding (int left, int top, int right, int bottom) => padding = new [] { left, top, right, bottom };
		public void SetLayerType (LayerType layerType, Android.Graphics.Paint paint) => this.layerType = layerType;
		public virtual void ScrollTo (int x, int y) => ScrollY = y;

		public int Width { get { Measure (); return measuredWidth; } }
		public int Height { get { Measure (); return measuredHeight; } }

		void Measure ()
		{
			OnMeasure (MeasureSpec.Make (LayoutSize (true)), MeasureSpec.Make (LayoutSize (false)));
		}

		// The size the layout gives: pixels from the XML, the parent's (or the display's) for match_parent (-1),
		// a default for wrap_content (-2) or none.
		int LayoutSize (bool width)
		{
			int size = LayoutParameters == null ? -2 : width ? LayoutParameters.Width : LayoutParameters.Height;
			if (size > 0)
				return size;
			if (size == -1)
				return Parent == null ? (width ? DisplayMetrics.DisplayWidth : DisplayMetrics.DisplayHeight) : width ? Parent.Width : Parent.Height;
			return width ? DefaultWidth : DefaultHeight;
		}

		internal virtual int DefaultWidth => Parent?.Width ?? DisplayMetrics.DisplayWidth;
		internal virtual int DefaultHeight => 96;

		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			SetMeasuredDimension (MeasureSpec.GetSize (widthMeasureSpec), MeasureSpec.GetSize (heightMeasureSpec));
		}

		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight)
		{
			this.measuredWidth = measuredWidth;
			this.measuredHeight = measuredHeight;
		}

		// Called when the view is laid out (added to a window, inflated, attached to a parent): tells the global layout listeners, on the main thread.
		internal virtual void LaidOut ()
		{
			observer?.Schedule ();
		}

		public static class MeasureSpec {
			public static int GetSize (int measureSpec) => measureSpec & 0x3FFFFFFF;
			internal static int Make (int size) => (size & 0x3FFFFFFF) | (1 << 30);
		}

		public interface IOnClickListener : Android.Runtime.IJavaObject {
			void OnClick (View v);
		}

		public interface IOnTouchListener : Android.Runtime.IJavaObject {
			bool OnTouch (View v, MotionEvent e);
		}

		public class LongClickEventArgs : EventArgs {
			public bool Handled { get; set; } = true;
		}
	}
}
