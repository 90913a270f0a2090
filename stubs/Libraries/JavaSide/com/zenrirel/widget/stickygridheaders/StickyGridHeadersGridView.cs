// Java-side stand-in for com.zenrirel.widget.stickygridheaders.StickyGridHeadersGridView: lays the adapter's items out under its
// headers (getNumHeaders, then per header getHeaderView and getCountForHeader items), as the grid view's children, and
// again whenever the adapter's data set changes.
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace JavaSide.StickyGridHeaders {

	[JavaClass ("com/zenrirel/widget/stickygridheaders/StickyGridHeadersGridView", "android/widget/GridView")]
	sealed class StickyGridHeadersGridView {
		const string GetViewSignature = "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;";
		IntPtr adapter;
		bool headersSticky = true;

		ViewGroup Grid => Java.Lang.Object.GetObject<ViewGroup> (Handles.Of (this), JniHandleOwnership.DoNotTransfer);

		// Whether a header stays at the top while its items scroll under it; nothing is drawn here, so it changes no layout.
		[JavaMember ("setAreHeadersSticky")]
		void SetAreHeadersSticky (bool sticky) => headersSticky = sticky;

		[JavaMember ("getAdapter")]
		IntPtr GetAdapter () => adapter;

		[JavaMember ("setAdapter")]
		void SetAdapter (IntPtr value)
		{
			if (Handles.Peer (adapter) is BaseAdapter old)
				old.Changed -= LayOut;
			adapter = value;
			if (Handles.Peer (adapter) is BaseAdapter added)
				added.Changed += LayOut;
			LayOut ();
		}

		void LayOut ()
		{
			var grid = Grid;
			grid.RemoveAllViews ();
			if (adapter == IntPtr.Zero)
				return;
			int headers = (int) Jni.Call (adapter, "getNumHeaders", "()I");
			for (int header = 0, position = 0; header < headers; header++) {
				grid.AddView (ViewAt (Jni.Call (adapter, "getHeaderView", GetViewSignature, header, null, grid)));
				int count = (int) Jni.Call (adapter, "getCountForHeader", "(I)I", header);
				for (int i = 0; i < count; i++, position++)
					grid.AddView (ViewAt (Jni.Call (adapter, "getView", GetViewSignature, position, null, grid)));
			}
		}

		static View ViewAt (object handle) => Java.Lang.Object.GetObject<View> ((IntPtr) handle, JniHandleOwnership.TransferLocalRef);
	}
}
