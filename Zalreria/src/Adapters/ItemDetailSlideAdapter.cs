/*
 * Serves one ItemDetailFragment per feed item to a view pager. Each fragment is built on demand
 * from the item at the requested position, and the page count is recounted from the feed sequence
 * on every call.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.App;
using Android.Widget;
using Zalreria.Data;
using System.Linq;
using Zalreria.Fragments;

namespace Zalreria.Adapters
{
    internal class ItemDetailSlideAdapter : FragmentStatePagerAdapter
    {
        private IEnumerable<FeedItem> Feeds;

        public ItemDetailSlideAdapter(FragmentManager manager, IEnumerable<FeedItem> feeds) : base(manager)
        {
            Feeds = feeds;
        }

        public override int Count
        {
            get { return Feeds.Count(); }
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            // A new fragment is created on each call and takes the feed item at the same index, so
            // position N always shows the Nth item of Feeds.
            return new ItemDetailFragment()
            {
                NewsItem = Feeds.ElementAt(position)
            };
        }
    }
}
