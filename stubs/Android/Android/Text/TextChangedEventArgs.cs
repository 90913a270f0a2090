// Stand-in for the text change events of Android.Text as bound by Xamarin (a TextWatcher's calls).
using System;
using System.Collections.Generic;

namespace Android.Text {

	public partial class TextChangedEventArgs : EventArgs {
		public TextChangedEventArgs (IEnumerable<char> text, int start, int before, int after)
		{
			Text = text;
			Start = start;
			BeforeCount = before;
			AfterCount = after;
		}

		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	public partial class AfterTextChangedEventArgs : EventArgs {
	}
}
