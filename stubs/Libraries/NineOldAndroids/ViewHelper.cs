// Stand-in for NineOldAndroids (Xamarin.NineOldAndroids.Views): property helpers and an animator that set the view's own properties.
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.Views;

namespace Xamarin.NineOldAndroids.Views {

	public static partial class ViewHelper {
		public static void SetAlpha (View view, float alpha) => view.Alpha = alpha;

		public static void SetTranslationY (View view, float translationY) => view.TranslationY = translationY;

		public static float GetTranslationY (View view) => view.TranslationY;
	}

	// One animator per view; Start sets the target values when the duration is over, on the main thread, unless cancelled first.
	public partial class ViewPropertyAnimator {
		static readonly ConditionalWeakTable<View, ViewPropertyAnimator> animators = new ConditionalWeakTable<View, ViewPropertyAnimator> ();
		readonly View view;
		float? translationY;
		long duration = 300;
		int started;

		ViewPropertyAnimator (View view) { this.view = view; }

		public static ViewPropertyAnimator Animate (View view) => animators.GetValue (view, v => new ViewPropertyAnimator (v));

		public void Cancel ()
		{
			started++;
			translationY = null;
		}

		public ViewPropertyAnimator TranslationY (float value)
		{
			translationY = value;
			return this;
		}

		public ViewPropertyAnimator SetDuration (long duration)
		{
			this.duration = duration;
			return this;
		}

		public void Start ()
		{
			int run = ++started;
			float? target = translationY;
			translationY = null;
			var context = SynchronizationContext.Current;
			context?.OperationStarted ();
			Task.Delay ((int) duration).ContinueWith (_ => AndroidDevice.MainThread.Post (() => {
				if (run == started && target != null)
					view.TranslationY = target.Value;
				context?.OperationCompleted ();
			}));
		}
	}
}
