// Stand-in for android.util.AttributeSet: the attributes of a layout XML element.
namespace Android.Util {

	public partial interface IAttributeSet : Android.Runtime.IJavaObject {
	}
}
