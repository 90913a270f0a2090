// Stand-in for PagerSlidingTabStrip (com.refractored): one tappable tab per page of a ViewPager, titled from its adapter; a tap turns the page.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;

namespace com.refractored {

	[Register ("com/refractored/PagerSlidingTabStrip", DoNotGenerateAcw = true)]
	public partial class PagerSlidingTabStrip : HorizontalScrollView {
		readonly LinearLayout tabsContainer;
		readonly PageListener pageListener;
		ViewPager pager;
		Typeface tabTypeface;
		int tabTextSize = (int) (12 * DisplayMetrics.Dens);

		public PagerSlidingTabStrip (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			tabsContainer = new LinearLayout (context);
			AddView (tabsContainer);
			pageListener = new PageListener (this);
		}

		// In pixels.
		public int TabTextSize {
			get => tabTextSize;
			set { tabTextSize = value; UpdateTabStyles (); }
		}

		public ViewPager.IOnPageChangeListener OnPageChangeListener { get; set; }

		public void SetTypeface (Typeface typeface, TypefaceStyle style)
		{
			// The style is ignored, unlike the library, which applies it to each tab with the
			// typeface.
			tabTypeface = typeface;
			UpdateTabStyles ();
		}

		public void SetViewPager (ViewPager pager)
		{
			if (pager.Adapter == null)
				throw new InvalidOperationException ("ViewPager does not have adapter instance.");
			if (this.pager != pager) {
				pager.AddOnPageChangeListener (pageListener);
				pager.Adapter.Changed += NotifyDataSetChanged;
			}
			this.pager = pager;
			NotifyDataSetChanged ();
		}

		void NotifyDataSetChanged ()
		{
			tabsContainer.RemoveAllViews ();
			for (int i = 0; i < pager.Adapter.Count; i++) {
				int position = i;
				var tab = new TextView (Context) { Text = pager.Adapter.GetPageTitleFormatted (i)?.ToString () };
				tab.Click += (sender, e) => pager.CurrentItem = position;
				tabsContainer.AddView (tab);
			}
			UpdateTabStyles ();
		}

		void UpdateTabStyles ()
		{
			for (int i = 0; i < tabsContainer.ChildCount; i++) {
				var tab = (TextView) tabsContainer.GetChildAt (i);
				tab.TextSize = tabTextSize / DisplayMetrics.Dens;
				tab.Typeface = tabTypeface;
			}
		}

		protected internal override string ScreenState () => pager == null ? base.ScreenState () : "selected: " + ((TextView) tabsContainer.GetChildAt (pager.CurrentItem))?.Text;

		// Hears the pager and passes everything on to OnPageChangeListener.
		sealed class PageListener : Java.Lang.Object, ViewPager.IOnPageChangeListener {
			readonly PagerSlidingTabStrip strip;

			internal PageListener (PagerSlidingTabStrip strip) { this.strip = strip; }

			/// <summary>
			/// Only forwards; the library's listener also scrolls the strip to the selected tab and
			/// moves its indicator.
			/// </summary>
			public void OnPageScrollStateChanged (int state) => strip.OnPageChangeListener?.OnPageScrollStateChanged (state);

			public void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels) => strip.OnPageChangeListener?.OnPageScrolled (position, positionOffset, positionOffsetPixels);

			public void OnPageSelected (int position) => strip.OnPageChangeListener?.OnPageSelected (position);
		}
	}
}
