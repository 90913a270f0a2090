// Java-side stand-in for the enum com.github.solberen.android.observablescrollview.ScrollState: which way the content went during a drag.
using System;
using System.Linq;
using Android.Runtime;

namespace JavaSide.ObservableScrollView {

	[JavaClass ("com/github/solberen/android/observablescrollview/ScrollState", "java/lang/Enum")]
	sealed class ScrollState {
		[JavaMember ("STOP")]
		internal static readonly ScrollState Stop = new ScrollState ("STOP");
		[JavaMember ("UP")]
		internal static readonly ScrollState Up = new ScrollState ("UP");
		[JavaMember ("DOWN")]
		internal static readonly ScrollState Down = new ScrollState ("DOWN");

		static readonly ScrollState [] all = { Stop, Up, Down };
		readonly string name;

		ScrollState (string name) { this.name = name; }

		[JavaMember ("values")]
		static ScrollState [] Values () => (ScrollState []) all.Clone ();

		/// <summary>
		/// A null name gives an ArgumentException here, where Java's valueOf throws a
		/// NullPointerException.
		/// </summary>
		[JavaMember ("valueOf")]
		static ScrollState ValueOf (string name) =>
			all.FirstOrDefault (s => s.name == name) ?? throw new ArgumentException ("No enum constant com.github.solberen.android.observablescrollview.ScrollState." + name);

		public override string ToString () => name;
	}
}
