// Stand-in for the support library's PagerAdapter: the pages of a ViewPager; NotifyDataSetChanged makes the pager ask again.
using System;
using Java.Lang;

namespace Android.Support.V4.View {

	public abstract partial class PagerAdapter : Java.Lang.Object {
		internal event Action Changed;

		public abstract int Count { get; }
		public virtual ICharSequence GetPageTitleFormatted (int position) => null;

		public void NotifyDataSetChanged () => Changed?.Invoke ();
	}
}
