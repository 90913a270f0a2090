// Stand-in for the support library's FragmentActivity, FragmentManager and FragmentTransaction (android.support.v4.app).
using System;
using System.Collections.Generic;
using Android.OS;
using AndroidDevice;

namespace Android.Support.V4.App {

	[Android.Runtime.Register ("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
	public partial class FragmentActivity : Android.App.Activity {
		/// <summary>
		/// A new manager on every read, where the support library returns the same one each time.
		/// </summary>
		public FragmentManager SupportFragmentManager => new FragmentManager.Device (Fragments);
	}

	public abstract partial class FragmentManager : Java.Lang.Object {
		internal readonly FragmentStore Store;

		internal FragmentManager (FragmentStore store) { Store = store; }

		public Fragment GetFragment (Bundle bundle, string key) => Store.GetFragment (bundle, key) as Fragment;
		public void PutFragment (Bundle bundle, string key, Fragment fragment) => Store.PutFragment (bundle, key, fragment);
		public FragmentTransaction BeginTransaction () => new FragmentTransaction.Device (Store);
		public Fragment FindFragmentById (int id) => Store.FindById (id) as Fragment;

		internal sealed class Device : FragmentManager {
			internal Device (FragmentStore store) : base (store) { }
		}
	}

	public abstract partial class FragmentTransaction : Java.Lang.Object {
		readonly FragmentStore store;
		readonly List<Action> ops = new List<Action> ();

		internal FragmentTransaction (FragmentStore store) { this.store = store; }

		public FragmentTransaction Replace (int containerViewId, Fragment fragment) { ops.Add (() => store.Replace (containerViewId, fragment)); return this; }
		/// <summary>
		/// Always 0; the support library returns a negative number for a transaction not added to
		/// the back stack.
		/// </summary>
		public int Commit () { store.Commit (ops); return 0; }

		internal sealed class Device : FragmentTransaction {
			internal Device (FragmentStore store) : base (store) { }
		}
	}

	public partial class ActivityCompat : Java.Lang.Object {
		/// <summary>
		/// The options bundle is ignored; ActivityCompat passes it on where the platform supports
		/// it.
		/// </summary>
		public static void StartActivity (Android.App.Activity activity, Android.Content.Intent intent, Bundle options) => activity.StartActivity (intent);
	}

	public partial class ActivityOptionsCompat : Java.Lang.Object {
		internal ActivityOptionsCompat () { }

		public static ActivityOptionsCompat MakeSceneTransitionAnimation (Android.App.Activity activity, Android.Views.View sharedElement, string sharedElementName) => new ActivityOptionsCompat ();
		public Bundle ToBundle () => new Bundle ();
	}
}
