// Stand-in for the support library's Fragment and ListFragment (android.support.v4.app).
using Android.OS;
using Android.Views;
using AndroidDevice;

namespace Android.Support.V4.App {

	[Android.Runtime.Register ("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
	public partial class Fragment : FragmentBase {
		public FragmentActivity Activity => Host as FragmentActivity;
	}

	// A fragment whose view is a list.
	public partial class ListFragment : Fragment {
		public override Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new Android.Widget.ListView (Host);
	}
}
