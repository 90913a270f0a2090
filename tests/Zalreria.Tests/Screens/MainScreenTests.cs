/*
 * Tests the main screen's four pages (articles, videos, topics and sources) and what they open.
 * This covers the article and video streams, ads in the stream, failure alerts when the service
 * stops, the topic and source screens, source ordering and unsubscribing, and a data fix keyed on
 * the stored version name. Start boots a phone, optionally with packages reported as installed,
 * and walks the first run. Restart boots a new phone over the same data directory, so a test can
 * check what survives a restart. Rows reads the live child views of a list, and Sources and AdRows
 * build on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidDevice;
using Xunit;
using Zalreria.Adapters;
using Zalreria.Code;
using Zalreria.Data;
using Zalreria.Fragments;

namespace Zalreria.Tests.Screens
{
    public class MainScreenTests : IDisposable
    {
        /// <summary>
        /// Assigned by Start, by Restart or directly in a test; Dispose tolerates null.
        /// </summary>
        Phone phone;

        public void Dispose() => phone?.Dispose();

        // A fresh device, no account, these topics (grid positions) picked: the main screen.
        string Start(string topics = "0", params string[] installed)
        {
            // installed holds package names the phone reports as installed; with
            // "com.facebook.katana" the streams below show ads.
            phone = Env.Boot(null, installed);
            // topics is a comma-separated list of grid positions. For example, "0,3" runs skip,
            // item grdView 0, item grdView 3, then next, and returns the last screen.
            return Do(topics.Split(',').Select(t => "item grdView " + t).Prepend("tap skipButton").Append("tap btnNext").ToArray());
        }

        /// <summary>
        /// ToList forces every command to run before Last picks the final dump; with no commands
        /// Last throws.
        /// </summary>
        string Do(params string[] commands) => commands.Select(phone.Run).ToList().Last();

        void Restart()
        {
            var dir = phone.DataDir;
            // The old phone is disposed first, then a new one boots from the app's assembly on the
            // same directory, so stored data carries over as it would on a restart.
            phone.Dispose();
            phone = Phone.Boot(typeof(XReader).Assembly, dir);
        }

        List<View> Rows(string list)
        {
            var group = (ViewGroup)phone.Find(list);
            // Children are read from the view group itself, in display order.
            return Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt).ToList();
        }

        List<string> Sources() => Rows("subsGrid").Select(r => r.FindViewById<TextView>(Resource.Id.txtTitle).Text).ToList();

        /// <summary>
        /// A row counts as an ad when it contains an adTitle view; the result lists those row
        /// indices.
        /// </summary>
        static int[] AdRows(List<View> rows) => Enumerable.Range(0, rows.Count).Where(i => rows[i].FindViewById(Resource.Id.adTitle) != null).ToArray();

        [Fact]
        public void TheFourPagesHaveTheirTabsAndTheToolbarOpensAddSourcesAndSettings()
        {
            var screen = Start();
            // The four tab labels must appear in this order on consecutive lines.
            Assert.Matches(@"ARTICLES\s+TextView VIDEOS\s+TextView TOPICS\s+TextView SOURCES\n", screen);
            Assert.StartsWith("AddSubsActivity", phone.Run("tap tbAddSub"));
            phone.Run("back");
            Assert.StartsWith("SettingsActivity", phone.Run("tap tbSettings"));
        }

        [Fact]
        public void ChangingPageShowsTheHiddenToolbar()
        {
            Start();
            var header = phone.Find("header");
            // The toolbar is hidden by hand; a page change must bring its translation back to 0.
            header.TranslationY = -112;
            Assert.Contains("selected: TOPICS", phone.Run("page 2"));
            Assert.Equal(0, header.TranslationY);
        }

        [Fact]
        public async Task ArticleRowsShowTheirKindTitleSourceTimeAndLogo()
        {
            var screen = Start();
            var news = await Repository.GetNews();
            var rows = Rows("gridview");
            // A row's kind depends on previewImage_alt: absent means text, first child means
            // large, and anywhere else means small.
            var kinds = rows.Select(r => r.FindViewById(Resource.Id.previewImage_alt) == null ? "text"
                : ((ViewGroup)r).GetChildAt(0).Id == Resource.Id.previewImage_alt ? "large" : "small").ToList();
            // The expected kinds come from the repository: no ImageUrl gives text, ImageType
            // "large" gives large, and anything else gives small.
            Assert.Equal(news.Select(n => n.ImageUrl == null ? "text" : n.ImageType == "large" ? "large" : "small"), kinds);
            // The stream must contain all three kinds, so each layout is exercised.
            Assert.Equal(3, kinds.Distinct().Count());
            string Text(int id) => rows[0].FindViewById<TextView>(id).Text;
            Assert.Equal(news[0].Title, Text(Resource.Id.title));
            Assert.Equal(news[0].SourceName, Text(Resource.Id.source));
            Assert.EndsWith(" AGO", Text(Resource.Id.time));
            Assert.Contains("#previewImage image http://news-service.example/Logos/worldwire_small.png", screen);
        }

        [Fact]
        public async Task TappingAnArticleMarksItReadAndOpensItsPage()
        {
            Start();
            // Tapping a row opens that article's screen.
            Assert.StartsWith("ItemDetailActivity", phone.Run("item gridview 1"));
            phone.Run("back");
            var screen = phone.Run("refresh gridview");
            Assert.True((await Repository.GetNews())[1].Read);
            // Splitting on the marker and subtracting one counts its occurrences: exactly two
            // images are greyed, one of them the tapped article's.
            Assert.Equal(2, screen.Split("grey filter").Length - 1);
            Assert.Contains("tram-stop.png, grey filter", screen);
        }

        [Fact]
        public async Task PullToRefreshLoadsTheArticlesAgain()
        {
            Start();
            // Deleting with 0 clears the stored articles, so the rows after refresh can only come
            // from a new load.
            await Repository.DeleteOldData(0);
            phone.Run("refresh gridview");
            var news = await Repository.GetNews();
            Assert.NotEmpty(news);
            Assert.Equal(news.Count, Rows("gridview").Count);
        }

        [Fact]
        public async Task WithTheServiceStoppedTheStoredArticlesShowWithTheFailureAlertAndARotationLoadsAgain()
        {
            Start();
            Env.StopService();
            // Starting the activity again with the service stopped shows both alerts, while the
            // stored articles are still listed.
            var screen = phone.Run("start MainActivity");
            Assert.Contains("Failed to load articles. Please check your internet connection and try again", screen);
            Assert.Contains("Failed to load videos. Please check your internet connection and try again", screen);
            Assert.Contains("#title Harbour lights return after storm", screen);
            Env.Serve();
            // With nothing stored any more, only the loads started again after the rotation fill the two pages.
            await Repository.DeleteOldData(0);
            // The two alerts are dismissed one at a time before rotating.
            Do("tap OK", "tap OK", "rotate");
            Assert.NotEmpty(Rows("gridview"));
            phone.Run("page 1");
            Assert.NotEmpty(Rows("content_layout"));
        }

        [Fact]
        public void WithFacebookInstalledThreeAdsAppearAtPositions4_14And24AndATappedOneOpensTheAd()
        {
            Start("0,1,2", "com.facebook.katana");
            // With three topics and ads enabled, ads sit at rows 4, 14 and 24.
            Assert.Equal(new[] { 4, 14, 24 }, AdRows(Rows("gridview")));
            // Tapping an ad row stays on MainActivity and sends a VIEW intent to the ad's URL.
            var screen = phone.Run("item gridview 4");
            Assert.StartsWith("MainActivity", screen);
            Assert.Contains("sent: android.intent.action.VIEW http://ads.example/", screen);
        }

        [Fact]
        public void PagingAnArticleOfAStreamWithAdsMarksAndScrollsToItsRow()
        {
            Start("0,1,2", "com.facebook.katana");
            // Row 5 is the fifth article (one ad above it); the article pager, without ads, goes on to the sixth, row 6.
            Do("item gridview 5", "page 5");
            // Going back maps the pager's page back to a stream row, counting the ad above it.
            var stream = phone.Run("back");
            Assert.DoesNotContain("crash:", stream);
            Assert.Contains("#gridview scrolled to item 6", stream);
        }

        [Fact]
        public void AfterARotationPagingAnArticleStillScrollsTheStreamToItsRow()
        {
            Start();
            // The rotation happens before the article opens, so the scroll-back must survive a
            // recreated activity.
            Do("rotate", "item gridview 1", "page 3");
            Assert.Contains("#gridview scrolled to item 3", phone.Run("back"));
        }

        [Fact]
        public async Task ATopicWithTheServiceStoppedGivesTheFailureAlertOnOpeningAndOnRefresh()
        {
            Start("0,3");
            // Stored articles are cleared, so opening the topic needs the service. The service is
            // stopped only after the topics page is shown.
            await Repository.DeleteOldData(0);
            phone.Run("page 2");
            Env.StopService();
            // The array runs both commands, opening and then dismissing plus refreshing, before
            // any assertion; each resulting screen is then checked.
            foreach (var screen in new[] { phone.Run("item topicsGridView 1"), Do("tap OK", "refresh gridview") })
            {
                Assert.Contains("Failed to load articles", screen);
                Assert.DoesNotContain("crash:", screen);
            }
        }

        [Fact]
        public void WithoutFacebookNoAdsAppear()
        {
            Start("0,1,2");
            Assert.Empty(AdRows(Rows("gridview")));
        }

        [Fact]
        public void RefreshingAShortStreamSkipsTheAdsPastItsEnd()
        {
            // Grid position 3 is Auto, whose short stream leaves room for only one ad.
            Start("3", "com.facebook.katana");
            var screen = phone.Run("refresh gridview");
            Assert.DoesNotContain("crash:", screen);
            var rows = Rows("gridview");
            // After the refresh the only ad is the last row, and no ad is placed past the stream's
            // end.
            Assert.Equal(new[] { rows.Count - 1 }, AdRows(rows));
        }

        [Fact]
        public async Task FixDataRunsOnlyWhenTheVersionNameChanged()
        {
            Start();
            // A subscription and an article are saved under this comment-feed URL.
            const string old = "http://feedsource.example/feeds/comments/default?alt=rss";
            await Repository.SaveSubscriptions(new[] { new Subscription { UniqueId = old, Name = "Sketchbook Blog", Category = "Photo & Design", Image = "http://news-service.example/Logos/sketchbook.png" } });
            await Repository.SaveFeeds(new[] { new FeedItem { UniqueId = "http://feedsource.example/c/1", SourceLink = old, Title = "An old comment", Subtitle = "", SubImage = "http://news-service.example/Logos/sketchbook.png", PublishDate = DateTime.UtcNow } });
            // While the stored version name is unchanged, the old article still shows.
            Assert.Contains("#title An old comment", phone.Run("start MainActivity"));
            // Writes an older VERSION_NAME into preferences on the main thread, so the next start
            // runs the data fix.
            MainThread.Send(() => phone.CurrentActivity.GetSharedPreferences("Preferences", FileCreationMode.Private).Edit().PutString("VERSION_NAME", "0.9").Commit());
            var screen = phone.Run("start MainActivity");
            // After the fix the old article is gone, the source still shows articles under its
            // name, and no stored source keeps the old id.
            Assert.DoesNotContain("An old comment", screen);
            Assert.Contains("#source Sketchbook Blog", screen);
            Assert.DoesNotContain(await Repository.GetSources("Sketchbook Blog"), s => s.UniqueId == old);
        }

        [Fact]
        public void TappingAVideoPlaysItFullscreenAndSendsTheHit()
        {
            Start();
            var screen = Do("page 1", "item content_layout 0");
            // The player shows an id of eleven non-space characters and plays in fullscreen.
            Assert.Matches(@"YouTubePlayerView #myPlayer playing \S{11}, fullscreen", screen);
            // Playing sends an analytics hit, which appears in the dump.
            Assert.Contains("action=Play Video", screen);
        }

        [Fact]
        public void LeavingDuringAFailingVideosRefreshNeitherAlertsNorCrashes()
        {
            Start();
            // The videos fragment is taken from the pager's adapter so its refresh can be called
            // directly.
            var videos = ((MainPagerAdapter)((Android.Support.V4.View.ViewPager)phone.Find("mainPager")).Adapter).Fragments.OfType<VideosFragment>().Single();
            // Stopped first so the refresh's load fails; the send below finishes the activity and
            // then starts the refresh within one main-thread call.
            Env.StopService();
            // The refresh is pulled, then the screen is left before its load ends.
            MainThread.Send(() => { phone.CurrentActivity.Finish(); videos.OnRefresh(); });
            // The screen is read after the failed load, which must neither alert nor crash on the
            // finished activity.
            var screen = phone.Run("screen");
            Assert.DoesNotContain("crash:", screen);
            Assert.DoesNotContain("Failed to load", screen);
        }

        [Fact]
        public void WithAutoPlayOffATappedVideoIsCued()
        {
            Start();
            // Turning off "Play videos automatically" makes a tapped video load cued instead of
            // playing.
            var screen = Do("tap tbSettings", "tap Play videos automatically", "back", "page 1", "item content_layout 0");
            Assert.Matches(@"#myPlayer cued \S{11}, fullscreen", screen);
        }

        [Fact]
        public async Task PullToRefreshLoadsTheVideosAgain()
        {
            Start();
            await Repository.DeleteOldData(0);
            Do("page 1", "refresh content_layout");
            var videos = await Repository.GetVideos();
            Assert.NotEmpty(videos);
            // The rows shown must match the videos stored by the reload.
            Assert.Equal(videos.Count, Rows("content_layout").Count);
        }

        [Fact]
        public void WithoutVideoSourcesTheVideosPageGivesItsFailureAlert()
        {
            // Position 3, Auto, has no video sources, so the videos page shows its failure alert
            // at once.
            var screen = Start("3");
            Assert.Contains("Failed to load videos. Please check your internet connection and try again", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void TappingATopicOpensItsNewsWithNewsAndVideosTabs()
        {
            Start();
            Assert.Contains("ImageView #imageView1 image boot_text_1\n        TextView #lblTopicName NEWS", phone.Run("page 2"));
            var screen = phone.Run("item topicsGridView 0");
            // A topic opens NewsActivity titled with the topic's name, and with a VIDEOS tab for
            // News.
            Assert.StartsWith("NewsActivity", screen);
            Assert.Contains("TextView #Title News", screen);
            Assert.Contains("TextView VIDEOS", screen);
        }

        [Fact]
        public void TheTopicsPageListsTheTopicsWithSourcesAndATopicAddedLaterAfterARestart()
        {
            // Positions 7 and 9 pick Sports and Food & Drink, so only those topics are listed at
            // first.
            Start("7,9");
            phone.Run("page 2");
            List<string> Topics() => Rows("topicsGridView").Select(r => r.FindViewById<TextView>(Resource.Id.lblTopicName).Text).ToList();
            Assert.Equal(new[] { "SPORTS", "FOOD & DRINK" }, Topics());
            // The first add button's source is added. Its topic, NEWS, shows on the topics page
            // only after the restart, placed ahead of the others.
            Do("tap tbAddSub", "tap btnAdd", "tap YES", "tap OK", "back");
            Restart();
            phone.Run("page 2");
            Assert.Equal(new[] { "NEWS", "SPORTS", "FOOD & DRINK" }, Topics());
        }

        [Fact]
        public async Task ATopicWithFewStoredArticlesAndNoVideoSourcesLoadsFromTheService()
        {
            Start("0,3");
            await Repository.DeleteOldData(0);
            phone.Run("page 2");
            var screen = phone.Run("item topicsGridView 1");
            Assert.Contains("TextView #Title Auto", screen);
            Assert.DoesNotContain("TextView VIDEOS", screen);
            var news = await Repository.GetNews("Auto");
            Assert.NotEmpty(news);
            Assert.Equal(news.Count, Rows("gridview").Count);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DraggedSourcesKeepTheirOrderAfterARestart(bool signedUp)
        {
            // Signing up needs the account screens, so the first run is walked here rather than
            // through Start.
            if (signedUp)
            {
                phone = Env.Boot();
                var user = Env.NewUser();
                Do("tap btnCreateUser", "type txtUsername " + user, "type txtEmail " + user + "@mail.example",
                    "type txtPassword secret1", "type txtRepeatPassword secret1", "tap btnSignUp", "item grdView 0", "tap btnNext");
            }
            else
                Start();
            phone.Run("page 3");
            // At first the sources page is sorted by name.
            Assert.Equal(Sources().OrderBy(s => s), Sources());
            // Two drags: row 10 to the top, then row 1 to position 3. The expected first four rows
            // include Compass Daily twice.
            Do("drag subsGrid 10 0", "drag subsGrid 1 3");
            var moved = Sources();
            Assert.Equal(new[] { "World Wire", "Compass Daily", "Compass Daily", "Brightline News" }, moved.Take(4));
            Restart();
            phone.Run("page 3");
            // The dragged order survives a restart, both without and with an account.
            Assert.Equal(moved, Sources());
        }

        [Fact]
        public void TappingASourceOpensItsNewsAndItsVideosWhenAVideoSourceSharesItsName()
        {
            Start();
            phone.Run("page 3");
            // World Wire shares its name with a video source, so its screen adds a VIDEOS tab;
            // Brightline News has none.
            var screen = phone.Run("item subsGrid " + Sources().IndexOf("World Wire"));
            Assert.Contains("TextView #Title World Wire", screen);
            Assert.Contains("TextView VIDEOS", screen);
            phone.Run("back");
            screen = phone.Run("item subsGrid " + Sources().IndexOf("Brightline News"));
            Assert.Contains("TextView #Title Brightline News", screen);
            Assert.DoesNotContain("TextView VIDEOS", screen);
        }

        [Fact]
        public async Task UnsubscribingThroughThePopupReloadsTheSourcesWithoutIt()
        {
            Start();
            phone.Run("page 3");
            // The options button of the first source row opens a popup with Unsubscribe.
            Assert.Contains("Popup menu: Unsubscribe", phone.Run("tap btnOptions"));
            Assert.Contains("Are you sure you want to unsubscribe from Brightline News?", phone.Run("menu Unsubscribe"));
            // The success message is asserted exactly as the app words it.
            Assert.Contains("You have successfully unsubscribe from Brightline News", phone.Run("tap YES"));
            Assert.DoesNotContain("Brightline News", Sources());
            Assert.Empty(await Repository.GetSources("Brightline News"));
        }

        [Fact]
        public async Task SignedInUnsubscribingRemovesTheSourceOnTheService()
        {
            phone = Env.Boot();
            var name = Env.NewUser();
            // The account is created on the service directly, with the hashed password, and the
            // service replies with the JSON string "Successful".
            var user = new User { Username = name, Password = ServiceHelper.GetHash("secret1"), Email = name + "@mail.example" };
            Assert.Equal("\"Successful\"", await ServiceHelper.CreateUser(JSONHelper.SerializeJSON(user)));
            // The account signs in through the login screen, then walks the first run to reach the
            // unsubscribe popup.
            var screen = Do("tap btnLogin", "type txtUsername " + name, "type txtPassword secret1", "tap loginButton",
                "item grdView 0", "tap btnNext", "page 3", "tap btnOptions", "menu Unsubscribe", "tap YES");
            Assert.Contains("successfully unsubscribe from Brightline News", screen);
            var onService = await ServiceHelper.GetSubscriptions();
            // Only the unsubscribed source leaves the account; Compass Daily stays on the service.
            Assert.Contains("Compass Daily", onService);
            Assert.DoesNotContain("Brightline News", onService);
        }

        [Fact]
        public void ASourceAddedOnTheAddSourcesScreenAppearsOnTheSourcesPage()
        {
            Start();
            // The first add button on the add-sources screen is tapped, and after OK and back the
            // sources page lists the new source.
            Do("page 3", "tap tbAddSub", "tap btnAdd", "tap YES", "tap OK", "back");
            Assert.Contains("Juniper Dispatch", Sources());
        }
    }
}
