// Stand-in for android.widget.TabHost and TabWidget: tabs with an indicator each (a label indicator holds the platform's title TextView); a tab's content is the intent of the activity it would host.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget {

	[Register ("android/widget/TabHost", DoNotGenerateAcw = true)]
	public partial class TabHost : FrameLayout {
		readonly List<TabSpec> tabs = new List<TabSpec> ();
		TabWidget tabWidget;
		LocalActivityManager activityGroup;

		public TabHost (Context context) : base (context) { }
		public TabHost (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected TabHost (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public TabWidget TabWidget => tabWidget;

		public TabSpec NewTabSpec (string tag) => new TabSpec { Tag = tag };

		public void Setup (LocalActivityManager activityGroup)
		{
			this.activityGroup = activityGroup;
			// Makes its own TabWidget; Android takes one with id tabs from the layout, else
			// throws.
			if (tabWidget == null)
				AddView (tabWidget = new TabWidget (Context));
		}

		public void AddTab (TabSpec tabSpec)
		{
			// Android throws without indicator or content and starts the first tab's activity;
			// this does neither.
			tabs.Add (tabSpec);
			var indicator = new LinearLayout (Context);
			indicator.AddView (new TextView (Context) { Id = Android.Resource.Id.Title, Text = tabSpec.Label });
			tabWidget.AddView (indicator);
		}

		public partial class TabSpec : Java.Lang.Object {
			internal string Tag, Label;
			internal Intent Content;

			public TabSpec SetIndicator (string label) { Label = label; return this; }
			public TabSpec SetContent (Intent intent) { Content = intent; return this; }
		}
	}

	[Register ("android/widget/TabWidget", DoNotGenerateAcw = true)]
	public partial class TabWidget : LinearLayout {
		public TabWidget (Context context) : base (context) { }
		public TabWidget (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected TabWidget (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
