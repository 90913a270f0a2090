/*
 * Binds a Java adapter interface to .NET, extending IListAdapter with header grouping: a header
 * count, an item count per header, and a view per header. Each Register attribute ties a member to
 * its Java name and JNI signature, and names the invoker type used for calls across the bridge.
 */
namespace Com.Zenrirel.Widget.Stickygridheaders {
	[global::Android.Runtime.Register ("com/zenrirel/widget/stickygridheaders/StickyGridHeadersBaseAdapter", "", "Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapterInvoker")]
	public interface IStickyGridHeadersBaseAdapter : global::Android.Widget.IListAdapter {


		int NumHeaders {
			[global::Android.Runtime.Register ("getNumHeaders", "()I", "GetGetNumHeadersHandler:Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapterInvoker, StickyGridHeaders")]
			get;
		}


		[global::Android.Runtime.Register ("getCountForHeader", "(I)I", "GetGetCountForHeader_IHandler:Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapterInvoker, StickyGridHeaders")]
		int GetCountForHeader (int p0);


		[global::Android.Runtime.Register ("getHeaderView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_Handler:Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapterInvoker, StickyGridHeaders")]
		global::Android.Views.View GetHeaderView (int p0, global::Android.Views.View p1, global::Android.Views.ViewGroup p2);

	}
}
