// Stand-in for android.app.Activity: a screen of the app; the device drives its lifecycle and shows its content view.
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidDevice;

namespace Android.App {

	[Android.Runtime.Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public partial class Activity : ContextWrapper {
		internal readonly Window window = new Window ();
		internal FrameLayout content;
		internal readonly FragmentStore Fragments;
		internal Menu OptionsMenu;
		internal bool Resumed, Destroyed;
		internal Android.Content.Res.Orientation CreatedIn;
		ActionBar actionBar;

		public Activity ()
		{
			Fragments = new FragmentStore (this);
			content = new FrameLayout (this);
			window.DecorView = content;
		}

		public Intent Intent { get; internal set; }
		public Window Window => window;
		public MenuInflater MenuInflater => new MenuInflater (this);
		public LayoutInflater LayoutInflater => new LayoutInflater (this);
		public Application Application => Phone.Current.Application;
		public ActionBar ActionBar => actionBar ??= new ActionBar.Device ();
		public ComponentName ComponentName => new ComponentName (GetType ());
		public FragmentManager FragmentManager => new FragmentManager (Fragments);

		/// <summary>
		/// Always gives true and changes nothing here, whatever the feature; on Android the feature
		/// is enabled, and false comes back when it is not supported.
		/// </summary>
		public bool RequestWindowFeature (WindowFeatures featureId) => true;

		protected virtual void OnCreate (Bundle savedInstanceState) => Fragments.Restore (savedInstanceState);
		protected virtual void OnStart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnSaveInstanceState (Bundle outState) => Fragments.Save (outState);

		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) => false;
		public virtual void OnBackPressed () => Finish ();
		public virtual void OnCreateContextMenu (IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { }
		public virtual bool OnContextItemSelected (IMenuItem item) => false;

		public void RegisterForContextMenu (View view) => view.ContextMenuOwner = v => Phone.Current.ShowContextMenu (this, null, v);

		public void Finish () => Phone.Current.Finish (this);

		public void SetContentView (int layoutResID)
		{
			content.RemoveAllViews ();
			LayoutInflater.Inflate (layoutResID, content, true);
		}

		public View FindViewById (int id) => content.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);

		// The lifecycle as the device runs it (Android's order: create, start, resume; pause; save; destroy).
		internal void PerformCreate (Bundle state)
		{
			CreatedIn = Resources.Configuration.Orientation;
			OnCreate (state);
		}

		internal void PerformStart ()
		{
			OnStart ();
			Fragments.MoveTo (1);
		}

		internal void PerformResume ()
		{
			OnResume ();
			Resumed = true;
			Fragments.MoveTo (2);
			if (OptionsMenu == null) {
				OptionsMenu = new Menu ();
				OnCreateOptionsMenu (OptionsMenu);
			}
		}

		internal void PerformPause ()
		{
			Fragments.MoveTo (1);
			OnPause ();
			Resumed = false;
		}

		internal void PerformSave (Bundle outState) => OnSaveInstanceState (outState);

		internal void PerformDestroy (bool configChange)
		{
			Fragments.Destroy (configChange);
			Destroyed = true;
		}

		internal string Label => (GetType ().GetCustomAttributes (typeof (ActivityAttribute), false) is ActivityAttribute [] a && a.Length > 0 ? a [0].Label : null) ?? Phone.Current.AppLabel;
		internal bool NoHistory => GetType ().GetCustomAttributes (typeof (ActivityAttribute), false) is ActivityAttribute [] a && a.Length > 0 && a [0].NoHistory;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class ActivityAttribute : Attribute {
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	public sealed partial class ApplicationAttribute : Attribute {
		public Type ManageSpaceActivity { get; set; }
	}

	public partial class Application : ContextWrapper {
		protected Application (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual void OnCreate () { }
	}

	public abstract partial class ActionBar : Java.Lang.Object {
		bool hidden;

		public bool IsShowing => !hidden;
		public void Hide () => hidden = true;
		public void Show () => hidden = false;
		/// <summary>
		/// Ignores its argument in this stub; on Android it shows or hides the up arrow on the
		/// action bar's home button.
		/// </summary>
		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) { }

		internal sealed class Device : ActionBar {
		}
	}

	public partial class SearchManager : Java.Lang.Object {
		// No searchable configuration ships with the app, so there is none to give (as on Android).
		public SearchableInfo GetSearchableInfo (ComponentName componentName) => null;
	}

	public partial class SearchableInfo : Java.Lang.Object {
	}

	public partial class LocalActivityManager : Java.Lang.Object {
		internal readonly Activity Parent;
		internal Bundle State;

		/// <summary>
		/// singleMode is ignored here, while Android uses it to decide whether only one embedded
		/// activity is active at a time.
		/// </summary>
		public LocalActivityManager (Activity parentActivity, bool singleMode) { Parent = parentActivity; }

		/// <summary>
		/// Only keeps the bundle in this stub; Android's version also restores the embedded
		/// activities saved in it.
		/// </summary>
		public void DispatchCreate (Bundle state) => State = state;
	}
}
