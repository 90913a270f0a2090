/*
 * Supplies the main screen's pager pages from a caller-assigned Fragments sequence and gives the
 * tabs fixed titles by position. Fragments must be set before the pager asks for Count or an item,
 * because both read it directly.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.App;
using Java.Lang;
using Java.Util;
using String = Java.Lang.String;

namespace Zalreria.Adapters
{
    public class MainPagerAdapter : FragmentStatePagerAdapter
    {
        public IEnumerable<Fragment> Fragments { get; set; }

        public MainPagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        public override Fragment GetItem(int position)
        {
			return this.Fragments.ElementAt(position);
        }

        public override int Count
        {
            get { return this.Fragments.Count(); }
        }
        
        /// <summary>
        /// Titles depend only on position, not on which fragment sits there, so the order of
        /// Fragments must match ARTICLES, VIDEOS, TOPICS, SOURCES.
        /// </summary>
        public override ICharSequence GetPageTitleFormatted(int position)
        {
            if (position == 0)
                return new Java.Lang.String("ARTICLES");

            if (position == 1)
                return new Java.Lang.String("VIDEOS");

           if (position == 2)
               return new Java.Lang.String("TOPICS");

            // Every position from 3 up falls through to SOURCES, so any extra fragments would
            // share that title.
            return new Java.Lang.String("SOURCES");
        }
    }
}
