// Stand-in for android.view.View: a plain object with an id, state and listeners; it draws nothing.
using Android.Content;
using Android.Util;

namespace Android.Views {

	public partial class View : Java.Lang.Object {
		public View (Context context) { Context = context; }
		public View (Context context, IAttributeSet attrs) : this (context) { }
		protected View (System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context { get; private set; }
		public virtual int Id { get; set; }
	}
}
