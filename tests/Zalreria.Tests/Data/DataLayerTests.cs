/*
 * Exercises the data layer end to end against a booted device and the service. NewsLoader
 * subscribes sources and loads news or videos into Repository, and ServiceHelper creates and
 * authenticates accounts. Repository queries and upkeep calls are then checked against what was
 * stored. xunit builds a new instance per test, so the field initializer boots a fresh Phone for
 * each test and Dispose releases it. Tests that need an account call SignUp first; the others keep
 * subscriptions on the device.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AndroidDevice;
using Xunit;
using Zalreria.Code;
using Zalreria.Data;

namespace Zalreria.Tests.Data
{
    public class DataLayerTests : IDisposable
    {
        readonly Phone phone = Env.Boot();

        public void Dispose() => phone.Dispose();

        /// <summary>
        /// Creates the account with the hashed password, then authenticates with the plain one. The
        /// test fails unless both steps succeed. Later tests reuse the default password to log in
        /// again.
        /// </summary>
        static async Task SignUp(string name, string password = "secret1")
        {
            var user = new User { Username = name, Password = ServiceHelper.GetHash(password), Email = name + "@mail.example" };
            // CreateUser returns the raw response body, so the expected value keeps its JSON
            // quotes.
            Assert.Equal("\"Successful\"", await ServiceHelper.CreateUser(JSONHelper.SerializeJSON(user)));
            Assert.True(await ServiceHelper.Authenticate(name, password, false));
        }

        [Fact]
        public async Task LoadNewsAnonymousStoresTheSubscribedSourcesArticles()
        {
            // Every stored article must come from the single feed that this source name maps to.
            Assert.True(await NewsLoader.Subscribe("Meridian Wire", phone.CurrentActivity));
            Assert.True(await NewsLoader.LoadNews(20));
            var news = await Repository.GetNews();
            Assert.NotEmpty(news);
            Assert.All(news, n => Assert.Equal("http://meridianwire.example/feed", n.SourceLink));
        }

        [Fact]
        public async Task LoadNewsSignedInReadsTheAccountsSubscriptionsFromTheService()
        {
            await SignUp(Env.NewUser());
            // With an account, LoadNews reads the subscriptions from the service, so the link
            // added here becomes the only stored news source. It gets the name that belongs to
            // that feed.
            Assert.True(await ServiceHelper.AddSubscriptions(new[] { "http://tidewater.example/rss" }.ToList()));
            Assert.True(await NewsLoader.LoadNews(20));
            Assert.Equal("Tidewater Ledger", Assert.Single(await Repository.GetNewsSources()).Name);
            Assert.All(await Repository.GetNews(), n => Assert.Equal("http://tidewater.example/rss", n.SourceLink));
        }

        [Fact]
        public async Task LoadVideosGivesYouTubeItemsTheirThumbnailAndNoSubtitle()
        {
            Assert.True(await NewsLoader.Subscribe("Reel Talk", phone.CurrentActivity));
            Assert.True(await NewsLoader.LoadVideos(20));
            var videos = await Repository.GetVideos();
            Assert.NotEmpty(videos);
            // Each thumbnail is built from an 11-character video id in a fixed hqdefault path, and
            // the subtitle stays null. No YouTube link may show up among the news items, so the
            // two kinds are stored apart.
            Assert.All(videos, v => Assert.Matches(@"^http://img\.youtube\.com/vi/.{11}/hqdefault\.jpg$", v.ImageUrl));
            Assert.All(videos, v => Assert.Null(v.Subtitle));
            Assert.DoesNotContain(await Repository.GetNews(), n => n.SourceLink.Contains("youtube.com/"));
        }

        [Fact]
        public async Task GetFeedsByTopicFiltersByCategoryOrSource()
        {
            await NewsLoader.Subscribe("Byte Harbor", phone.CurrentActivity);
            await NewsLoader.Subscribe("Compass Daily", phone.CurrentActivity);
            // GetFeedsByTopic takes either a category or a source link. "Tech" filters on
            // Category, and a URL filters on SourceLink.
            var tech = await NewsLoader.GetFeedsByTopic("Tech", 20);
            Assert.NotEmpty(tech);
            Assert.All(tech, f => Assert.Equal("Tech", f.Category));
            var source = await NewsLoader.GetFeedsByTopic("http://compassdaily.example/world/rss", 20);
            Assert.NotEmpty(source);
            Assert.All(source, f => Assert.Equal("http://compassdaily.example/world/rss", f.SourceLink));
            // No videos stored yet: the paging date falls back instead of failing.
            await NewsLoader.Subscribe("Reel Talk", phone.CurrentActivity);
            Assert.NotNull(await NewsLoader.GetFeedsByTopic("ytvids", 20));
        }

        [Fact]
        public async Task SubscribeAndUnsubscribeWithoutAccountStayLocal()
        {
            Assert.True(await NewsLoader.Subscribe("Compass Daily", phone.CurrentActivity));
            // Locally the name maps to two source rows, and Unsubscribe removes all of them.
            Assert.Equal(2, (await Repository.GetSources("Compass Daily")).Count);
            Assert.True(await NewsLoader.Unsubscribe("Compass Daily", phone.CurrentActivity));
            Assert.Empty(await Repository.GetSources("Compass Daily"));
        }

        [Fact]
        public async Task SubscribeAndUnsubscribeSignedInGoThroughTheService()
        {
            await SignUp(Env.NewUser());
            Assert.True(await NewsLoader.Subscribe("Lantern World", phone.CurrentActivity));
            // The subscription is stored on the service under the signed-in account. Unsubscribing
            // then clears both the local rows and the service entry.
            var onService = await ServiceHelper.GetSubscriptions();
            Assert.Contains("http://lanternworld.example/india/rss", onService);
            Assert.True(await NewsLoader.Unsubscribe("Lantern World", phone.CurrentActivity));
            Assert.Empty(await Repository.GetSources("Lantern World"));
            // GetSubscriptions can return null, which the ?? turns into an empty string before the
            // substring check.
            Assert.DoesNotContain("lanternworld", await ServiceHelper.GetSubscriptions() ?? "");
        }

        [Fact]
        public async Task CreateUserRefusesATakenNameAndAuthenticateChecksThePassword()
        {
            var name = Env.NewUser();
            await SignUp(name);
            // A taken username is refused with the quoted "Username existing" body, even with a
            // different password and email.
            var again = new User { Username = name, Password = ServiceHelper.GetHash("other12"), Email = "x@mail.example" };
            Assert.Equal("\"Username existing\"", await ServiceHelper.CreateUser(JSONHelper.SerializeJSON(again)));
            // EncryptedUsername is cleared first to show that a failed Authenticate leaves it
            // unset, while a successful one sets it.
            ServiceHelper.EncryptedUsername = null;
            Assert.False(await ServiceHelper.Authenticate(name, "wrong12", false));
            Assert.Null(ServiceHelper.EncryptedUsername);
            Assert.True(await ServiceHelper.Authenticate(name, "secret1", false));
            Assert.NotNull(ServiceHelper.EncryptedUsername);
        }

        [Fact]
        public async Task ProcessFeedsTakesTheImageFromContentSkippingSmallAndAdImages()
        {
            await NewsLoader.Subscribe("Lantern World", phone.CurrentActivity);
            await NewsLoader.Subscribe("Compass Daily", phone.CurrentActivity);
            // Items are keyed by UniqueId. One article takes its image from its content. One
            // Compass article gets a png image and the given sentence as subtitle. One gets a null
            // ImageUrl, and one is typed "large".
            Assert.True(await NewsLoader.LoadNews(50));
            var news = (await Repository.GetNews()).ToDictionary(n => n.UniqueId);
            Assert.Equal("http://newsfeed.example/images/harbour-night.jpg", news["http://lanternworld.example/articles/harbour-lights-return-after-storm-40"].ImageUrl);
            var compass = news["http://compassdaily.example/articles/leaders-meet-for-climate-talks-20"];
            Assert.Equal("http://newsfeed.example/images/tram-stop.png", compass.ImageUrl);
            Assert.Equal("The council approved the plan by nine votes to four.", compass.Subtitle);
            Assert.Null(news["http://compassdaily.example/articles/harbour-lights-return-after-storm-31"].ImageUrl);
            Assert.Equal("large", news["http://compassdaily.example/articles/election-turnout-hits-record-21"].ImageType);
        }

        [Fact]
        public async Task ProcessFeedsGivesAnArticleWithoutContentAnEmptyContentAndSubtitle()
        {
            // The subscription is written straight to the repository, without Subscribe, and
            // LoadNews still loads it. An article with no content gets empty strings, not null,
            // for both Content and Subtitle.
            await Repository.SaveSubscriptions(new[] { new Subscription { UniqueId = "http://gardengate.example/feed", Name = "Garden Gate", Category = "Life" } });
            Assert.True(await NewsLoader.LoadNews(20));
            var frost = await Repository.GetNewsItem("http://gardengate.example/articles/first-frost-on-the-roses-572");
            Assert.Equal(("", ""), (frost.Content, frost.Subtitle));
        }

        [Fact]
        public async Task SaveFeedsKeepsTheReadFlagOfStoredItems()
        {
            await NewsLoader.Subscribe("Meridian Wire", phone.CurrentActivity);
            await NewsLoader.LoadNews(20);
            var first = (await Repository.GetNews()).First();
            await Repository.MarkAsRead(first.UniqueId);
            // The in-memory copy is reset to unread and saved again. The stored flag must survive,
            // so SaveFeeds does not overwrite Read on an existing item.
            first.Read = false;
            await Repository.SaveFeeds(new[] { first });
            Assert.True((await Repository.GetNewsItem(first.UniqueId)).Read);
        }

        [Fact]
        public async Task DeleteOldDataKeepsTheNewestOfEachKind()
        {
            var now = DateTime.UtcNow;
            // Three news items and three video items are dated now, one hour ago and two hours
            // ago. They are told apart by their links.
            await Repository.SaveFeeds(Enumerable.Range(0, 3).SelectMany(i => new[] {
                new FeedItem { UniqueId = "http://a.example/" + i, SourceLink = "http://a.example/rss", PublishDate = now.AddHours(-i) },
                new FeedItem { UniqueId = "https://www.youtube.com/watch?v=video" + i, SourceLink = "https://www.youtube.com/user/v", PublishDate = now.AddHours(-i) } }));
            // With 2, each kind keeps its two newest items and drops the one from two hours ago.
            // Both lists come back newest first.
            await Repository.DeleteOldData(2);
            Assert.Equal(new[] { "http://a.example/0", "http://a.example/1" }, (await Repository.GetNews()).Select(n => n.UniqueId));
            Assert.Equal(new[] { "https://www.youtube.com/watch?v=video0", "https://www.youtube.com/watch?v=video1" }, (await Repository.GetVideos()).Select(n => n.UniqueId));
        }

        [Fact]
        public async Task SetSortedPositionShiftsTheSourcesBetween()
        {
            // AssignSortedPositions gives A to E the positions 0 to 4 in name order.
            await Repository.SaveSubscriptions("ABCDE".Select(c => new Subscription { UniqueId = "http://" + c + ".example/", Name = c.ToString() }));
            await Repository.AssignSortedPositions();
            // Moving E from 4 to 1 shifts the sources in between down by one: B, C and D go from
            // 1, 2, 3 to 2, 3, 4. A keeps 0 and E takes 1.
            await Repository.SetSortedPosition("http://E.example/", 1, 4);
            // One GetSources call per name, concatenated, reads the positions in A to E order.
            var positions = (await Repository.GetSources("A")).Concat(await Repository.GetSources("B")).Concat(await Repository.GetSources("C"))
                .Concat(await Repository.GetSources("D")).Concat(await Repository.GetSources("E")).Select(s => s.SortedPosition);
            Assert.Equal(new[] { 0, 2, 3, 4, 1 }, positions);
        }

        /// <summary>
        /// The inputs are seconds in the past, and negative values are future times that read "TO
        /// COME". 90 s shows "2 MINUTES", so minutes round up from the half. 1.4 days shows "1
        /// DAY", and 61 minutes ahead still shows "1 HOUR". Anything under a minute is shown in
        /// seconds.
        /// </summary>
        [Theory]
        [InlineData(-2 * 86400 - 100, "2 DAYS TO COME")]
        [InlineData(-3 * 3600 - 100, "3 HOURS TO COME")]
        [InlineData(-61 * 60, "1 HOUR TO COME")]
        [InlineData(-30, "30 SECONDS TO COME")]
        [InlineData(45, "45 SECONDS AGO")]
        [InlineData(90, "2 MINUTES AGO")]
        [InlineData(3600, "1 HOUR AGO")]
        [InlineData(86400 * 1.4, "1 DAY AGO")]
        [InlineData(86400 * 5, "5 DAYS AGO")]
        public void TimePassedConverterBands(double secondsAgo, string expected)
        {
            Assert.Equal(expected, TimePassedConverter.Convert(DateTime.UtcNow.AddSeconds(-secondsAgo)));
        }
    }
}
