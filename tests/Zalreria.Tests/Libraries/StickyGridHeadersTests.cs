/*
 * Checks that StickyGridHeadersGridView places a header view before each group of items from an
 * IStickyGridHeadersBaseAdapter. It must also rebuild its children when the adapter reports
 * changed data.
 */
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Zenrirel.Widget.Stickygridheaders;
using Xunit;

namespace Zalreria.Tests.Libraries {

	public class StickyGridHeadersTests {
		/// <summary>
		/// Items holds one array per header. Count and GetItem read them flattened in order, so
		/// position 2 is "b1". NumHeaders and GetCountForHeader give the grouping the grid uses to
		/// place its headers.
		/// </summary>
		class Sections : BaseAdapter, IStickyGridHeadersBaseAdapter {
			public string [] [] Items = { new [] { "a1", "a2" }, new [] { "b1" } };
			public override int Count => Items.Sum (i => i.Length);
			public override Java.Lang.Object GetItem (int position) => Items.SelectMany (i => i).ElementAt (position);
			public override long GetItemId (int position) => position;
			public override View GetView (int position, View convertView, ViewGroup parent) => new TextView ((Context) null) { Text = (string) GetItem (position) };
			public int NumHeaders => Items.Length;
			public int GetCountForHeader (int header) => Items [header].Length;
			public View GetHeaderView (int header, View convertView, ViewGroup parent) => new TextView ((Context) null) { Text = "header " + header };
		}

		/// <summary>
		/// Joins the text of the grid's child views in child order.
		/// </summary>
		static string Children (ViewGroup grid) => string.Join (", ", Enumerable.Range (0, grid.ChildCount).Select (i => ((TextView) grid.GetChildAt (i)).Text));

		[Fact]
		public void TheGridLaysTheAdapterItemsOutUnderTheirHeaders ()
		{
			var grid = new StickyGridHeadersGridView ((Context) null, (IAttributeSet) null);
			var adapter = new Sections ();
			grid.SetAreHeadersSticky (true);
			grid.Adapter = adapter;
			// The Adapter getter returns the very adapter that was set.
			Assert.Same (adapter, grid.Adapter);
			// Two items sit under header 0 and one under header 1, and each header comes before
			// its items.
			Assert.Equal ("header 0, a1, a2, header 1, b1", Children (grid));
			// Items is replaced and NotifyDataSetChanged is called. The grid must drop the old
			// children and lay out only the new group.
			adapter.Items = new [] { new [] { "c1" } };
			adapter.NotifyDataSetChanged ();
			Assert.Equal ("header 0, c1", Children (grid));
		}
	}
}
