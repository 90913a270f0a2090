// Stand-in for android.content.Context: the app's handle on the device (resources, preferences, services, activities).
namespace Android.Content {

	public abstract partial class Context : Java.Lang.Object {
	}
}
