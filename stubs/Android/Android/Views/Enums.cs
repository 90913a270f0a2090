// Stand-in for android.view's enums as bound by Xamarin (view states, layer types, system UI flags, window features, key codes).
namespace Android.Views {

	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public enum LayerType { Software = 1, Hardware = 2 }

	[System.Flags]
	public enum SystemUiFlags { Immersive = 2048 }

	public enum StatusBarVisibility { }

	public enum WindowFeatures { NoTitle = 1 }

	public enum Keycode { Back = 4 }
}
