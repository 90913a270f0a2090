/*
 * Feeds an Android expandable list with subscriptions grouped under topic headers. The constructor
 * keeps only topics that have at least one matching subscription, and every group index afterwards
 * refers to that filtered list. Child count, child lookup and child views each filter the full
 * subscription list by exact Category match on every call, so they agree on which subscription
 * sits at which child index. Child images load through Universal Image Loader with a 700 ms fade,
 * a stub icon while loading, and disk and memory caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Com.Nostra13.Universalimageloader.Core;
using Com.Nostra13.Universalimageloader.Core.Display;
using Zalreria.Data;
using Java.Lang;

namespace Zalreria
{
	public class SubsAdapter : BaseExpandableListAdapter
	{
		private Context context;
        public IList<string> Groups;
		private List<Subscription> children;
        /// <summary>
        /// One displayer instance is shared by every child image load.
        /// </summary>
        FadeInBitmapDisplayer displayer = new FadeInBitmapDisplayer(700);

		/// <summary>
		/// Only topics that have at least one subscription are kept, in the order given. Groups is
		/// replaced with that filtered list, so every group index below refers to it.
		/// </summary>
		public SubsAdapter(Context context, IList<string> groups, List<Subscription> children)
		{
			this.context = context;
            Groups = groups;
			this.children = children;
            List<string> groupsWithChildren = new List<string>();
            foreach (string topic in groups)
            {
                // Category is compared with the topic by exact string equality, so a topic
                // differing only in case counts as empty and is dropped.
                if (children.Where(x => x.Category == topic).Count() > 0)
                {
                    groupsWithChildren.Add(topic);
                }
            }
            Groups = groupsWithChildren;
		}

		public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
		{
		    string topic = Groups[groupPosition];
            // A child index counts only the subscriptions whose Category matches the topic
            // exactly, taken in list order. GetChildrenCount uses the same filter, so the two stay
            // in step.
            return children.Where(x => x.Category == topic).ElementAt(childPosition);
		}

		public override long GetChildId(int groupPosition, int childPosition)
		{
			// The id is the child's index within its group, so the same id appears in different
			// groups.
			return childPosition;
		}

		public override View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
            string topic = Groups[groupPosition];
            var subs = children.Where(x => x.Category == topic);
			// A recycled view still shows the previous child's content; the text and image set
			// below replace it.
			if (convertView == null) {
				LayoutInflater inflater = (LayoutInflater)this.context.GetSystemService (Context.LayoutInflaterService);
				// Inflated with no parent, so the layout root's own layout parameters are not
				// applied against the list.
				convertView = inflater.Inflate (Resource.Layout.sub_child_item, null);
			}

			var tv = convertView.FindViewById<TextView> (Resource.Id.sub_item_textview);
            var iv = convertView.FindViewById<ImageView> (Resource.Id.sub_item_imageview);

			var child = (Subscription)GetChild (groupPosition, childPosition);
			tv.Text = child.Name;
			DisplayImage(child.Image, iv, displayer);

			return convertView;
		}
		private static void DisplayImage(string imageUrl, ImageView imageView, FadeInBitmapDisplayer displayer)
		{
			DisplayImageOptions options = new DisplayImageOptions.Builder()
					.ShowStubImage(Resource.Drawable.no_url_icon)
					.CacheOnDisc(true)
					.CacheInMemory(true)
					.Displayer(displayer)
					.Build();

			// Unlike the stream list, this passes no loading listener and sets no bitmap config or
			// scale type, so the library defaults apply.
			ImageLoader.Instance.DisplayImage(imageUrl, imageView, options);
		}

		public override int GetChildrenCount (int groupPosition)
		{
            string topic = Groups[groupPosition];
            // Rescans the whole subscription list on each call, so the cost grows with the number
            // of subscriptions.
            return children.Where(x => x.Category == topic).Count();
		}

		public override Java.Lang.Object GetGroup (int groupPosition)
		{
			return Groups[groupPosition];
		}

		public override long GetGroupId (int groupPosition)
		{
			return groupPosition;
		}

		public override View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			var headerTitle = ((string) GetGroup(groupPosition));
			if (convertView == null) {
				LayoutInflater inflater = (LayoutInflater)this.context.GetSystemService (Context.LayoutInflaterService);
				convertView = inflater.Inflate (Resource.Layout.sub_group_item, null);
			}

			var tv = convertView.FindViewById<TextView> (Resource.Id.sub_group_textview);
			// ToUpper uses the current culture's casing rules.
			tv.SetText (headerTitle.ToUpper (), TextView.BufferType.Normal);
			return convertView;
		}

		public override bool IsChildSelectable (int groupPosition, int childPosition)
		{
			// Every child can be selected.
			return true;
		}

        public override int GroupCount
        {
            // This counts the filtered topics, so an empty topic never gets a header.
            get { return Groups.Count; }
        }

		public override bool HasStableIds {
			get {
				return true;
			}
		}
	}
}
