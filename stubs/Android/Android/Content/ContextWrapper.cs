// Stand-in for android.content.ContextWrapper: a context that wraps a base context given by the device or a library.
using System;

namespace Android.Content {

	public partial class ContextWrapper : Context {
		Context baseContext;

		public ContextWrapper (Context @base) { baseContext = @base; }
		protected ContextWrapper () { }
		protected ContextWrapper (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		protected virtual void AttachBaseContext (Context @base) => baseContext = @base;

		internal void Attach (Context @base) => AttachBaseContext (@base);
	}
}
