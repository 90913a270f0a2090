// Stand-in for what the framework and support fragments share: lifecycle callbacks, arguments, view and host, kept by the activity's FragmentStore.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidDevice {

	public abstract class FragmentBase : Java.Lang.Object {
		internal Activity Host;
		internal Bundle Saved;
		internal int ContainerId, PagePosition;
		internal ViewGroup Container;
		internal bool Page, Created, ViewMade, ActivityMade, IsResumed, Removed;

		public virtual void OnAttach (Activity activity) { }
		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated (Bundle savedInstanceState) { }
		public virtual void OnResume () { }
		public virtual void OnSaveInstanceState (Bundle outState) { }
		public virtual void OnDestroy () { }
		public virtual void OnCreateContextMenu (IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { }
		public virtual bool OnContextItemSelected (IMenuItem item) => false;

		public Bundle Arguments { get; set; }
		public View View { get; internal set; }
		public bool IsAdded => Host != null && !Removed;
		public bool RetainInstance { get; set; }
		/// <summary>
		/// A detached fragment throws InvalidOperationException here, where Android throws
		/// IllegalStateException; StartActivity below fails on the null Host instead of Android's
		/// IllegalStateException.
		/// </summary>
		public Android.Content.Res.Resources Resources => Host?.Resources ?? throw new InvalidOperationException ("Fragment " + GetType ().Name + " not attached to Activity");

		public void StartActivity (Intent intent) => Host.StartActivity (intent);

		public void RegisterForContextMenu (View view) => view.ContextMenuOwner = v => Phone.Current.ShowContextMenu (Host, this, v);

		// A dialog fragment's view is shown as a dialog once its activity is created.
		internal virtual void ViewReady () { }
	}
}
