using Android.Support.V7.App;
using Android.Widget;

namespace Zalreria
{
	// Base of screens that show a page's loading progress: ProgressBar is the bar with the id
	// progressBar in the subclass's layout, found once SetContentView has run.
	public class ProgressActivity : AppCompatActivity
	{
		public ProgressBar ProgressBar {
			get { return FindViewById<ProgressBar> (Resource.Id.progressBar); }
		}
	}
}
