/*
 * Tests the article screen: opening an article from the stream, paging between articles, the HTML
 * built for its web view, the intro and scroll animations, rotation, link handling and image
 * saving. It also covers the standalone image preview and web view screens. Each test gets its own
 * phone from the field initializer, and most first call Start to reach the news stream with the
 * NEWS and TECH topics. Articles are found by UniqueId through the grid's adapter rather than by
 * screen position. Html reads the web view's non-public history by reflection, because the screen
 * dump shows only rendered text.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using AndroidDevice;
using Xunit;
using Zalreria.Data;

namespace Zalreria.Tests.Screens
{
    public class ArticleTests : IDisposable
    {
        /// <summary>
        /// Unique ids of two articles in the stream and two image URLs. They are used both to
        /// locate rows and as expected values in the HTML and the dumps.
        /// </summary>
        const string Lantern = "http://lanternworld.example/articles/harbour-lights-return-after-storm-40";
        const string Meridian = "http://meridianwire.example/articles/council-votes-on-new-transit-plan-50";
        const string HarbourNight = "http://newsfeed.example/images/harbour-night.jpg";
        const string Icon = "http://newsfeed.example/images/icon-lantern.png";

        /// <summary>
        /// xUnit creates a new class instance for each test, so each test boots and disposes its
        /// own phone.
        /// </summary>
        readonly Phone phone = Env.Boot();

        public void Dispose() => phone.Dispose();

        string Run(params string[] commands)
        {
            string screen = null;
            foreach (var c in commands)
                screen = phone.Run(c);
            return screen;
        }

        // Goes on without an account with the topics NEWS and TECH: the main screen with the news stream.
        void Start() => Run("tap skipButton", "item grdView 0", "item grdView 2", "tap btnNext");

        int Row(string uniqueId)
        {
            // Row reads the grid's adapter, so it must be called while the stream is the current
            // screen.
            var adapter = ((AbsListView)phone.Find("gridview")).Adapter;
            // Scans adapter positions in order and returns the first whose item is a FeedItem with
            // this UniqueId. Items of other kinds become null and are skipped, and First throws if
            // the article is absent. Start installs no packages, so the stream has no ads and this
            // position also serves as the article pager's page.
            return Enumerable.Range(0, adapter.Count).First(i => (adapter.GetItem(i) as FeedItem)?.UniqueId == uniqueId);
        }

        string Open(string uniqueId) => Run("item gridview " + Row(uniqueId));

        /// <summary>
        /// Returns the first line whose indentation-trimmed text starts with the given text, and
        /// throws if none does.
        /// </summary>
        static string Line(string screen, string start) => screen.Split('\n').First(l => l.TrimStart().StartsWith(start));

        View View(string id) => phone.Find(id);

        // The HTML the article's web view was given (the screen shows only its text, links and images).
        string Html()
        {
            // Reads the WebView's non-public "history" list and the non-public "Html" field of its
            // last entry, the most recently loaded page. Both field names must exist on the
            // WebView type in use, or this helper throws.
            const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            var history = (IList)typeof(Android.Webkit.WebView).GetField("history", f).GetValue(View("webView1"));
            var page = history[history.Count - 1];
            return (string)page.GetType().GetField("Html", f).GetValue(page);
        }

        [Fact]
        public async Task ArticleOpensAtTheTappedItemAndEachPageShownIsReadAndScrolledTo()
        {
            Start();
            // Meridian's row is looked up before the article opens, because Row needs the stream's
            // grid.
            int meridian = Row(Meridian);
            Assert.Contains("Harbour lights return after storm Lantern World", Line(Open(Lantern), "ObservableWebView"));
            // Paging moves by stream position, so page meridian shows the Meridian article.
            Assert.Contains("Q&A: what the transit plan means for you Meridian Wire", Line(Run("page " + meridian), "ObservableWebView"));
            // Every page that is shown is marked read in the repository, not only the page that
            // was tapped.
            Assert.True((await Repository.GetNewsItem(Meridian)).Read);
            var stream = Run("back");
            // Back returns to the stream scrolled to the last article shown, with its logo greyed
            // as read.
            Assert.Contains("#gridview scrolled to item " + meridian, stream);
            Assert.Contains("meridianwire_small.png, grey filter", stream);
        }

        [Fact]
        public void TopicAndSourceArticlesPageThroughTheirOwnLists()
        {
            Start();
            // Topics page, second topic, first article; paging to 1 reaches Byte Harbor within
            // that topic's own list.
            Run("page 2", "item topicsGridView 1", "item gridview 0");
            Assert.Contains("Byte Harbor", Line(Run("page 1"), "ObservableWebView"));
            // Two backs return to the main screen. The sources page's second source has its own
            // list, in which Byte Harbor is at page 0.
            Run("back", "back", "page 3", "item subsGrid 1", "item gridview 1");
            Assert.Contains("Byte Harbor", Line(Run("page 0"), "ObservableWebView"));
        }

        [Fact]
        public async Task ArticleHtmlIsComposedByItsRules()
        {
            Start();
            int meridian = Row(Meridian);
            // The font size is set before opening, so the composed HTML carries it.
            Run("tap tbSettings", "tap Font size", "tap Large", "back");
            var screen = Open(Lantern);
            // The expected time text comes from the same converter the screen uses, so the
            // assertion does not depend on when the test runs.
            var time = TimePassedConverter.Convert((await Repository.GetNewsItem(Lantern)).PublishDate);
            Assert.Contains("#articleImage image " + HarbourNight, screen);
            Assert.Contains("Lantern World " + time + " Ships crowd", screen);
            var html = Html();
            // The lead image shown in the header is left out of the HTML body.
            Assert.DoesNotContain(HarbourNight, html);
            Assert.Contains("<img src=\"http://news-service.example/Logos/lanternworld_small.gif\"", html);
            // Images in the content are wrapped in a link to themselves and capped at the page
            // width.
            Assert.Contains("<a href=\"" + Icon + "\"><img src=\"" + Icon + "\" style=\"max-width:100%;\"></a>", html);
            Assert.Contains("font-size:large;", html);
            // The HTML ends with a form whose button goes to the article's own URL.
            Assert.Contains("<form id=\"xrForm\" action=\"" + Lantern + "\"><input id=\"xrButton\" type=\"submit\" value=\"View original article\">", html);
            // No lead image: the source logo is the header; feedsportal links and the feedflare div are dropped.
            screen = Run("page " + meridian);
            // With no lead image, the source's logo fills the header image instead.
            Assert.Contains("#articleImage image http://news-service.example/Logos/meridianwire.png", screen);
            Assert.Contains("Riders' questions, answered. | images: http://news-service.example/Logos/meridianwire_small.png", screen);
            Assert.DoesNotContain("feedsportal", Html());
        }

        [Fact]
        public async Task AnArticleWithATagNameInItsTitleAndTwoFeedflareBlocksShowsItsPage()
        {
            Start();
            const string id = "http://lanternworld.example/articles/the-canvas-element-turns-20-49";
            // The title contains a tag-like "<canvas>" and the content has two feedflare divs. The
            // item is saved straight to the repository, and the refresh below makes it appear in
            // the stream.
            await Repository.SaveFeeds(new[] { new FeedItem { UniqueId = id, SourceLink = "http://lanternworld.example/rss", SourceName = "Lantern World",
                Category = "News", SubImage = "http://news-service.example/Logos/lanternworld.gif", Subtitle = "", PublishDate = DateTime.UtcNow,
                Title = "The <canvas> element turns 20", Content = "<p>Drawing on the web.</p><div class=\"feedflare\">a</div><div class=\"feedflare\">b</div>" } });
            Run("refresh gridview");
            var screen = Open(id);
            // The screen dump marks an unhandled exception with "crash:".
            Assert.DoesNotContain("crash:", screen);
            Assert.Contains("The <canvas> element turns 20 Lantern World", Line(screen, "ObservableWebView"));
        }

        [Fact]
        public async Task IntroAnimationBringsTheWebViewIn()
        {
            Start();
            int row = Row(Lantern);
            // The tap runs on another task so this thread can sample the web view while the intro
            // animation plays.
            var open = Task.Run(() => Run("item gridview " + row));
            float lowest = 1, furthest = 0;
            View web = null;
            // Polls until the tap command returns. Until the web view exists it sleeps 5 ms per
            // turn; once found, the view is cached and the lowest alpha and largest Y translation
            // seen are recorded.
            while (!open.IsCompleted)
                if ((web ??= View("webView1")) == null)
                    System.Threading.Thread.Sleep(5);
                else
                {
                    lowest = Math.Min(lowest, web.Alpha);
                    furthest = Math.Max(furthest, web.TranslationY);
                }
            await open;
            // The animation must start below half opacity and more than 250 down, and end fully
            // opaque with no offset.
            Assert.True(lowest < 0.5 && furthest > 250, $"alpha {lowest}, translation {furthest}");
            Assert.Equal((1f, 0f), (View("webView1").Alpha, View("webView1").TranslationY));
        }

        [Fact]
        public void ScrollingTheArticleMovesTheOverlayAndHeaderImage()
        {
            Start();
            Open(Lantern);
            // A 200 scroll moves the overlay and the header image up by 200, and sets the
            // overlay's alpha to 200/368, about 0.543.
            Run("scroll webView1 200");
            Assert.Equal((-200f, -200f), (View("overlay").TranslationY, View("articleImage").TranslationY));
            Assert.Equal(200 / 368f, View("overlay").Alpha, 3);
            Run("scroll webView1 1000");
            // A 1000 scroll is clamped: translation stops at -368 and alpha at 1.
            Assert.Equal((-368f, 1f), (View("overlay").TranslationY, View("overlay").Alpha));
            Run("scroll webView1 0");
            // Scrolling back to 0 resets the image offset and the overlay alpha.
            Assert.Equal((0f, 0f), (View("articleImage").TranslationY, View("overlay").Alpha));
        }

        [Fact]
        public void LandscapeHidesTheImageAndKeepsThePageShown()
        {
            Start();
            int meridian = Row(Meridian);
            Open(Lantern);
            // The rotation happens after paging, so the page kept in landscape is Meridian's, not
            // the one first opened.
            var screen = Run("page " + meridian, "rotate");
            Assert.Contains("ImageView #articleImage image (none) (gone)", screen);
            Assert.Contains("Meridian Wire", Line(screen, "ObservableWebView"));
            var overlay = View("overlay");
            // In landscape the overlay is fully opaque and 112 high, and scrolling no longer moves
            // it.
            Assert.Equal((1f, 112), (overlay.Alpha, overlay.LayoutParameters.Height));
            Run("scroll webView1 200");
            Assert.Equal(0f, overlay.TranslationY);
            // Rotating back restores the header image of the current page.
            Assert.Contains("#articleImage image http://news-service.example/Logos/meridianwire.png", Run("rotate"));
        }

        [Fact]
        public void LinksOpenTheImagePreviewOrTheWebView()
        {
            Start();
            Open(Lantern);
            // Tapping the header image opens the preview with the article's lead image.
            Assert.Contains("ScaleImageView #imageView image " + HarbourNight, Run("tap articleImage"));
            Run("back");
            // A link to an image opens the preview; other links open WebViewActivity, and back
            // from there returns to the article.
            Assert.Contains("ScaleImageView #imageView image " + Icon, Run("link webView1 " + Icon));
            Run("back");
            Assert.StartsWith("WebViewActivity", Run("link webView1 http://news-service.example/api/users/login"));
            Assert.StartsWith("ItemDetailActivity", Run("back"));
        }

        [Fact]
        public void LongPressOnAnImageSavesIt()
        {
            Start();
            Open(Lantern);
            // A long press on an image in the article offers a context menu with a single save
            // entry.
            Assert.Contains("[context menu] [Save image]", Run("longpress webView1 " + Icon));
            Assert.Contains("Snackbar: Image saved to device", Run("tap Save image"));
            // The file is saved under the phone's data directory, in sdcard/XReader/XReader
            // images, with the last segment of the URL as its name.
            var file = Path.Combine(phone.DataDir, "sdcard", "XReader", "XReader images", "icon-lantern.png");
            Assert.True(File.Exists(file));
            // Exactly one media-store entry is added, with the image's MIME type and path.
            Assert.Contains("mime_type=image/png _data=" + file, Assert.Single(phone.Media));
        }

        [Fact]
        public void ImagePreviewSavesAndSharesTheLoadedImage()
        {
            // The preview is started directly with the image URL as an extra, without going
            // through an article.
            var screen = Run("start ImagePreviewActivity url=" + HarbourNight);
            Assert.Contains("Button #saveImage Save", screen);
            Assert.Contains("Snackbar: Image saved to device", Run("tap saveImage"));
            var file = Path.Combine(phone.DataDir, "sdcard", "XReader", "XReader images", "harbour-night.jpg");
            Assert.True(File.Exists(file));
            Assert.Contains("_data=" + file, Assert.Single(phone.Media));
            var sent = Line(Run("tap shareImage"), "sent:");
            Assert.StartsWith("sent: chooser \"Share with\": android.intent.action.SEND image/*", sent);
            Assert.True(File.Exists(sent.Substring(sent.IndexOf("file://") + 7)));
            Assert.StartsWith("AccountActivity", Run("tap toolbar"));
        }

        [Fact]
        public void ImagePreviewKeepsSaveAndShareHiddenWhileTheImageHasNotLoaded()
        {
            // This URL does not load, so both buttons stay invisible.
            var screen = Run("start ImagePreviewActivity url=http://news-service.example/missing/none.png");
            Assert.Contains("Button #saveImage Save (invisible)", screen);
            Assert.Contains("Button #shareImage Share (invisible)", screen);
            Assert.StartsWith("AccountActivity", Run("tap backButton"));
        }

        [Fact]
        public void WebViewLoadsThePageAndBackWalksItsHistory()
        {
            var screen = Run("start WebViewActivity url=http://news-service.example/api/users/login");
            Assert.Contains("WebView #web_view false", screen);
            Assert.Contains("ProgressBar #prog_loading progress 0% (gone)", screen);
            // Following a link adds a history entry: the first back returns to the previous page
            // inside the web view, and the second leaves it.
            Run("link web_view http://news-service.example/missing");
            Assert.Contains("WebView #web_view false", Run("back"));
            Assert.StartsWith("AccountActivity", Run("back"));
        }
    }
}
