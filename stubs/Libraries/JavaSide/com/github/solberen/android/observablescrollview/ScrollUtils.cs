// Java-side stand-in for com.github.solberen.android.observablescrollview.ScrollUtils.
using System;
using Android.Runtime;

namespace JavaSide.ObservableScrollView {

	[JavaClass ("com/github/solberen/android/observablescrollview/ScrollUtils")]
	static class ScrollUtils {
		// The value, clamped to [minValue, maxValue].
		[JavaMember ("getFloat")]
		static float GetFloat (float value, float minValue, float maxValue) => Math.Min (maxValue, Math.Max (minValue, value));
	}
}
