// Java-side stand-in for com.braritia.androidplayer.actions.property.PropertyAction and its Builder: takes a view's properties
// from the values given to the builder to the view's own values (read when the action starts) over the duration.
using System;
using Android.Runtime;
using Android.Views;

namespace JavaSide.AndroidPlayer {

	[JavaClass ("com/braritia/androidplayer/actions/property/PropertyAction", "com/braritia/androidplayer/actions/BaseAction")]
	sealed class PropertyAction : BaseAction {
		IntPtr view;
		float? fromTranslationY, fromAlpha;
		float toTranslationY, toAlpha;

		[JavaMember ("newPropertyAction")]
		static Builder NewPropertyAction (IntPtr view) => new Builder (new PropertyAction { view = view });

		View View => Java.Lang.Object.GetObject<View> (view, JniHandleOwnership.DoNotTransfer);

		internal override void Start ()
		{
			toTranslationY = View.TranslationY;
			toAlpha = View.Alpha;
		}

		internal override void Apply (long elapsed)
		{
			float done = Duration <= 0 ? 1 : Math.Min (1, elapsed / (float) Duration);
			if (fromTranslationY is float y)
				View.TranslationY = y + (toTranslationY - y) * done;
			if (fromAlpha is float a)
				View.Alpha = a + (toAlpha - a) * done;
		}

		[JavaClass ("com/braritia/androidplayer/actions/property/PropertyAction$Builder")]
		internal sealed class Builder {
			readonly PropertyAction action;

			internal Builder (PropertyAction action) { this.action = action; }

			[JavaMember ("translationY")]
			Builder TranslationY (float value)
			{
				action.fromTranslationY = value;
				return this;
			}

			[JavaMember ("alpha")]
			Builder Alpha (float value)
			{
				action.fromAlpha = value;
				return this;
			}

			[JavaMember ("duration")]
			Builder Duration (int millis)
			{
				action.Duration = millis;
				return this;
			}

			[JavaMember ("build")]
			PropertyAction Build () => action;
		}
	}
}
