/*
 * Shows one feed item as HTML in a TextView. When the activity is ready it restores the item from
 * its saved id if needed and builds a page from the title, a source header and the item's content.
 * FormatHtmlImages cleans that markup, and Html.FromHtml renders it with an image getter. In
 * portrait, an item with an ImageUrl has that image pulled out of the body and placed full width
 * above the title.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Text;
using Android.Widget;
using Zalreria.Code;
using Zalreria.Data;
using HtmlAgilityPack;
using Android.Views;

namespace Zalreria.Fragments
{
    public class ArticleFragment : Android.Support.V4.App.Fragment
    {
        private TextView tvHtml;
        private string url;
        
        public FeedItem NewsItem { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = inflater.Inflate(Resource.Layout.ArticleView, container, false);
            tvHtml = view.FindViewById<TextView>(Resource.Id.tvHtml);
            
            return view;
        }

        async public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // After a recreation the item is fetched again by the id that OnSaveInstanceState
            // stored under newsUrl.
            if (savedInstanceState != null)
            {
                NewsItem = await Repository.GetNewsItem(savedInstanceState.GetString("newsUrl"));
            }
            // The fragment may have been removed while the fetch was awaited, and reading
            // Resources or Activity then would fail, so the method stops here.
            if (!IsAdded) return;

            // Sets the width of the fragment based on its orientaion.
            int width = 90;
            if (this.IsAdded)
            {
                // Use resource value.
                width = Resources.GetInteger(Resource.Integer.fragmentWidthPercentage); 
            }

            string FontSize = PreferenceManager.GetDefaultSharedPreferences(Activity).GetString("FONT_SIZE", "medium");

            string mainimage = string.Empty;
            string content = NewsItem.Content;

            // Both conditions are needed; in landscape, or for an item without ImageUrl, the
            // content stays untouched and no main image is added.
            if (!string.IsNullOrEmpty(NewsItem.ImageUrl) && Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
            {
                var doc = new HtmlDocument();
                doc.LoadHtml(NewsItem.Content);

                // Prefers the first img whose src equals ImageUrl and otherwise falls back to the
                // first img.
                var imgNode = doc.DocumentNode.Descendants("img")
                                  .FirstOrDefault(x => x.Attributes.Contains("src") && 
                                                   x.Attributes["src"].Value == NewsItem.ImageUrl) ??
                              doc.DocumentNode.Descendants("img").FirstOrDefault();


                if (imgNode != null)
                    imgNode.Remove();

                // The pulled image is rebuilt with only its src and a full-width style.
                mainimage = string.Format("<img src=\"{0}\" style=\"width:100%;\" />", NewsItem.ImageUrl);
                // Only this page's copy loses the image; the item's own Content stays whole for a
                // rebuilt view.
                content = doc.DocumentNode.OuterHtml;
            }

            string header = "<table style=\"width: 100%;\"><tr><td style=\" width:30px; height:30px;\">";
            header += string.Format("<img src=\"{0}\" style=\" width: 30px; height: 30px; vertical-align: middle;\" /></td>", NewsItem.SubImage);
            header += "<td align=\"left\" style=\"white-space: nowrap;\"><span style=\"font-weight:bold; font-size: small;\" >" + NewsItem.SourceName + "</span><br /><span style=\"color:#CC0033; font-size: small;\">" + TimePassedConverter.Convert(NewsItem.PublishDate) + "</span></td></tr></table>";

            string originalbtn = @"<div id=""xrDiv""><form id=""xrForm""" + "action=\"" + NewsItem.UniqueId + "\"><input id=\"xrButton\" type=\"submit\" value=\"View original article\"/></form></div>";

            
            string desiredHtml = "<head><meta name=\"viewport\" content=\"width=device-width, user-scalable=no\" /><title></title><style type=\"text/css\">@font-face { font-family: 'SegoeWP'; src: url('fonts/Regular.ttf'); font-weight: normal; } " +
                "#mainDiv { width:" + width + "%; margin:auto; padding-top:5px; } a:link {color:#CC0033; text-decoration:none;} body {margin:0; font-family: SegoeWP; color:#373737; font-size:" + FontSize + ";} iframe { max-width:100%; }/*#xrForm, */#xrButton { height:50px; } #xrDiv { text-align:center; } #xrButton:focus {outline:none;} #xrButton { border-radius: 1px;border: 0px solid white; background-color: #BBBBBB; color: #4D4D4D; padding:10px 35px 10px 35px; font-size: large; }</style></head>";
            
            desiredHtml += string.Format("<body>{0}<div id=\"mainDiv\"><h2>{1}</h2>{2}{3}</div></body>", mainimage, NewsItem.Title, header, content);
            
            desiredHtml = string.Format("<body>{0}<div id=\"mainDiv\"><h2>{1}</h2>{2}{3}</div></body>", mainimage, NewsItem.Title, header, content);
            // The assembled page has its img and div sizing normalized and its feedsportal.com
            // links removed before rendering.
            desiredHtml = FormatHtmlImages(desiredHtml);

            var imgGetter = new UILImageGetter(tvHtml, Activity);
            // FromHtml calls imgGetter for each img tag it meets; the getter is given tvHtml and
            // the activity.
            tvHtml.TextFormatted = Html.FromHtml(desiredHtml, imgGetter, null);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // NewsItem must not be null here, and the id is written under the same key that
            // OnActivityCreated reads back.
            outState.PutString("newsUrl", NewsItem.UniqueId);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Loads the page with HtmlAgilityPack, rewrites it in three passes and returns the outer
        /// HTML of the changed document.
        /// </summary>
        string FormatHtmlImages(string html)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            // Every img and div ends with the single style max-width:100%. Width is dropped, but
            // height is dropped only when width was present, so an element with height alone keeps
            // it. The main image's width:100% style is replaced here too.
            foreach (var node in doc.DocumentNode.Descendants("img").Union(doc.DocumentNode.Descendants("div")))
            {
                if (node.Attributes.Contains("width"))
                {
                    node.Attributes.Remove("width");
                    if (node.Attributes.Contains("height"))
                        node.Attributes.Remove("height");
                }

                if (node.Attributes.Contains("style"))
                    node.Attributes.Remove("style");

                node.Attributes.Add("style", "max-width:100%;");
            }

            // The query is lazy, so each call to Last re-runs it on the current tree; with three
            // matching links the loop removes the third, then the second, then the first.
            var linkNodes = doc.DocumentNode.Descendants("a").Where(x => x.Attributes.Contains("href") && x.Attributes["href"].Value.Contains("feedsportal.com"));
            var count = linkNodes.Count();

            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    linkNodes.Last().Remove();
                }
            }

            // Only the first div whose class is exactly feedflare is removed; a div with more
            // class names beside it does not match.
            var divNode = doc.DocumentNode.Descendants("div").FirstOrDefault(x => x.Attributes.Contains("class") && x.Attributes["class"].Value == "feedflare");
            if (divNode != null)
                divNode.Remove();


            return doc.DocumentNode.OuterHtml;
        }
    }
}
