// Stand-in for android.content.ContextWrapper: a context that wraps a base context given by the device or a library.
using System;

namespace Android.Content {

	public partial class ContextWrapper : Context {
		public ContextWrapper (Context @base) { BaseContext = @base; }
		protected ContextWrapper () { }
		protected ContextWrapper (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context BaseContext { get; private set; }

		protected virtual void AttachBaseContext (Context @base) => BaseContext = @base;

		internal void Attach (Context @base) => AttachBaseContext (@base);
	}
}
