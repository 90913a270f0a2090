/*
 * Fills a grid with the host MainActivity's Categories and starts NewsActivity with the tapped
 * entry as the "topic" extra.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Zalreria.Adapters;

namespace Zalreria.Fragments
{
	// The TOPICS page of MainActivity: a tap opens the topic's news.
	public class TopicsFragment : Android.Support.V4.App.Fragment
	{
		string[] topics;

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate (Resource.Layout.topics_layout, container, false);
			// The cast requires MainActivity as host; under any other activity the as-cast yields
			// null and this line throws.
			topics = (Activity as MainActivity).Categories;

			var gridView = view.FindViewById<GridView> (Resource.Id.topicsGridView);
			gridView.Adapter = new TopicsAdapter (Activity, topics);
			gridView.ItemClick += gridView_ItemClick;

			return view;
		}

		void gridView_ItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			var intent = new Intent (Activity, typeof(NewsActivity));
			// The position indexes the same array the adapter shows, so position 2 opens "Tech".
			intent.PutExtra ("topic", topics [e.Position]);
			StartActivity (intent);
		}
	}
}
