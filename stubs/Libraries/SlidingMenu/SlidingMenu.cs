// Stand-in for SlidingMenuSharp (SlidingMenuSharp, SlidingMenuSharp.App): an activity whose screen holds a sliding menu with a behind view (the menu) and the above view (the content); the screen shows its shadow, offset, fade and touch mode.
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

namespace SlidingMenuSharp {

	public enum TouchMode { Fullscreen = 1 }

	public partial class SlidingMenu : ViewGroup {
		readonly ViewGroup behind, above;
		int shadowWidth, behindOffset;
		Drawable shadowDrawable;

		public SlidingMenu (Context context) : base (context)
		{
			AddView (behind = new Android.Widget.FrameLayout (context));
			AddView (above = new Android.Widget.FrameLayout (context));
		}

		public int ShadowWidthRes { set => shadowWidth = Context.Resources.GetDimensionPixelSize (value); }
		public int BehindOffsetRes { set => behindOffset = Context.Resources.GetDimensionPixelSize (value); }
		public int ShadowDrawableRes { set => shadowDrawable = Context.Resources.GetDrawable (value); }
		public float FadeDegree { get; set; } = 0.33f;
		public TouchMode TouchModeAbove { get; set; }

		protected internal override string ScreenState () => "shadow " + shadowWidth + "px " + shadowDrawable + ", behind offset " + behindOffset + "px, fade " + FadeDegree + ", touch " + TouchModeAbove;

		internal void SetMenu (View menu)
		{
			behind.RemoveAllViews ();
			behind.AddView (menu);
		}

		// Takes the window's content as the above view and puts itself in its place.
		internal void AttachTo (ViewGroup decor)
		{
			if (Parent == decor)
				return;
			while (decor.ChildCount > 0)
				above.AddView (decor.GetChildAt (0));
			decor.AddView (this);
		}
	}
}

namespace SlidingMenuSharp.App {

	public partial class SlidingFragmentActivity : Android.Support.V4.App.FragmentActivity {
		SlidingMenu slidingMenu;

		public SlidingMenu SlidingMenu => slidingMenu;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			slidingMenu = new SlidingMenu (this);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			slidingMenu.AttachTo ((ViewGroup) Window.DecorView);
		}

		public void SetBehindContentView (int layoutResID)
		{
			slidingMenu.SetMenu (LayoutInflater.Inflate (layoutResID, null));
			slidingMenu.AttachTo ((ViewGroup) Window.DecorView);
		}
	}
}
