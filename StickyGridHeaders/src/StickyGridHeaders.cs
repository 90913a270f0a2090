using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			// Both arrays are empty, so no Java package mappings are registered here.
			TypeManager.RegisterPackages (
					new string[]{},
					new Converter<string, Type>[]{}
					);
		}


		static Type Lookup (string[] mappings, string javaType)
		{
			string v  = TypeManager.LookupTypeMapping (mappings, javaType);
			if (v == null)
				return null;
			// Only reached with a non-null mapping; Type.GetType returns null when the
			// assembly-qualified name cannot be resolved, so callers must still check.
			return Type.GetType (v);
		}
	}

}
namespace Com.Zenrirel.Widget.Stickygridheaders {
	[global::Android.Runtime.Register ("com/zenrirel/widget/stickygridheaders/StickyGridHeadersBaseAdapter", "", "Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapterInvoker")]
	public interface IStickyGridHeadersBaseAdapter : global::Android.Widget.IListAdapter {


		/// <summary>
		/// Number of sections; GetCountForHeader and GetHeaderView take a section index that should
		/// stay below this value.
		/// </summary>
		int NumHeaders {
			[global::Android.Runtime.Register ("getNumHeaders", "()I", "GetGetNumHeadersHandler:Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapterInvoker, StickyGridHeaders")]
			get;
		}


		[global::Android.Runtime.Register ("getCountForHeader", "(I)I", "GetGetCountForHeader_IHandler:Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapterInvoker, StickyGridHeaders")]
		int GetCountForHeader (int p0);


		/// <summary>
		/// p1 may be a previously returned header view to reuse, or null; p2 is the parent.
		/// </summary>
		[global::Android.Runtime.Register ("getHeaderView", "(ILandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetHeaderView_ILandroid_view_View_Landroid_view_ViewGroup_Handler:Com.Zenrirel.Widget.Stickygridheaders.IStickyGridHeadersBaseAdapterInvoker, StickyGridHeaders")]
		global::Android.Views.View GetHeaderView (int p0, global::Android.Views.View p1, global::Android.Views.ViewGroup p2);

	}
}
