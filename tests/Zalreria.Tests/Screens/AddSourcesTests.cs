/*
 * Drives the add-sources screen on a simulated phone through text commands and checks the text
 * dump of each resulting screen, the local repository and, for signed-in users, the subscriptions
 * held by the service. Every test calls Open first: it boots a fresh phone into the phone field
 * that Run, Row's callers and Dispose rely on, so Open must come before any Run. Screen text is
 * parsed by line prefix: Lines takes what follows a "Type #id " prefix, and Row gathers one grid
 * row by its indentation. Some tests stop the service or create a new account through Env to reach
 * the failure and account paths.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AndroidDevice;
using Xunit;
using Zalreria.Adapters;
using Zalreria.Data;

namespace Zalreria.Tests.Screens
{
    public class AddSourcesTests : IDisposable
    {
        /// <summary>
        /// The headers the unfiltered grid must show, compared as an ordered array with Headers, so
        /// both order and count matter.
        /// </summary>
        static readonly string[] Topics = { "News", "Business", "Tech", "Auto", "Science", "Entertainment", "Photo & Design", "Sports", "Life", "Food & Drink", "Travel" };
        /// <summary>
        /// Assigned by Open rather than a constructor; Dispose tolerates null, so a test that fails
        /// before Open does not throw again on disposal.
        /// </summary>
        Phone phone;

        public void Dispose() => phone?.Dispose();

        // Goes through the first run (signed up as user, or skipped) picking NEWS, opens the SOURCES page, then the add-sources screen.
        string Open(string user = null, string country = null)
        {
            // The country decides which sources the grid lists (see the "tz" test); each call
            // replaces the phone held in the field.
            phone = Env.Boot(country);
            if (user == null)
                phone.Run("tap skipButton");
            else {
                phone.Run("tap btnCreateUser");
                // The username is also used as the local part of the e-mail, and both password
                // fields get the same value so the repeat check passes.
                foreach (var field in new[] { "txtUsername " + user, "txtEmail " + user + "@mail.example", "txtPassword secret1", "txtRepeatPassword secret1" })
                    phone.Run("type " + field);
                phone.Run("tap btnSignUp");
            }
            phone.Run("item grdView 0");
            phone.Run("tap btnNext");
            // Page index 3 is the fourth tab of the main pager, which MainScreenTests shows to be
            // SOURCES.
            phone.Run("page 3");
            // The dump from the toolbar tap is returned so a test can assert on the add-sources
            // screen as it first appears.
            return phone.Run("tap tbAddSub");
        }

        /// <summary>
        /// Runs the commands in order on the current phone and returns only the last dump; with no
        /// commands it returns null.
        /// </summary>
        string Run(params string[] commands)
        {
            string screen = null;
            foreach (var c in commands)
                screen = phone.Run(c);
            return screen;
        }

        /// <summary>
        /// A line matches when, trimmed, it starts with the id plus a space. For example, "TextView
        /// #caption News" with id "TextView #caption" yields "News". A line holding only the
        /// prefix, with no trailing text, is not matched.
        /// </summary>
        static string[] Lines(string screen, string id) =>
            screen.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(id + " ")).Select(l => l.Substring(id.Length + 1)).ToArray();

        static string[] Headers(string screen) => Lines(screen, "TextView #caption");

        static string[] Titles(string screen) => Lines(screen, "TextView #txtTitle");

        // The lines of a source's row on the grid, from its title to the end of the row.
        static string Row(string screen, string name)
        {
            // The title line must equal the prefix plus the name exactly after trimming, so a name
            // that is only a prefix of another title does not match.
            var lines = screen.Split('\n');
            int i = Array.FindIndex(lines, l => l.Trim() == "TextView #txtTitle " + name);
            // FindIndex gives -1 when the title is missing, and Skip(-1) would then return the
            // whole screen. This assert stops a row check from silently passing against every
            // line.
            Assert.True(i >= 0, name + " is not on the grid");
            // The title line is always kept (k == 0). Each following line is kept while it is
            // indented by at least six spaces, and the first shallower line is taken as the start
            // of the next row.
            return string.Join("\n", lines.Skip(i).TakeWhile((l, k) => k == 0 || l.StartsWith("      ")));
        }

        /// <summary>
        /// The account's subscriptions come back as one string, so tests check feed URLs in it with
        /// Contains.
        /// </summary>
        static async Task<string> ServiceSubscriptions() => await ServiceHelper.GetSubscriptions();

        [Fact]
        public void GridShowsTheTopicsInOrderWithTheCountrysSourcesInTheirLayouts()
        {
            // For "tz" the grid must list Dar Markets and Open Wire, leave out Kampala Chronicle
            // and Misc Wire, and show no video source.
            var s = Open(country: "tz");
            Assert.Equal(Topics, Headers(s));
            Assert.Contains("Dar Markets", Titles(s));
            Assert.Contains("Open Wire", Titles(s));
            Assert.DoesNotContain("Kampala Chronicle", Titles(s));
            Assert.DoesNotContain("Misc Wire", Titles(s));
            Assert.DoesNotContain("World Wire video reports", s);
            // World Wire was subscribed by the first run, so its row offers delete; Gearline was
            // not, so its row offers add.
            Assert.Contains("#btnDelete", Row(s, "World Wire"));
            Assert.Contains("#btnAdd", Row(s, "Gearline"));
        }

        [Fact]
        public void SearchFiltersByNameOrDescriptionIgnoringCaseAndKeepsOnlyHeadersWithMatches()
        {
            var s = Open();
            // Dar Daily is not in the unfiltered list for the default country, so the searches
            // below can only narrow the list.
            Assert.DoesNotContain("Dar Daily", Titles(s));
            // "LONG" does not occur in the title "Quillford Gazette", so this match must come from
            // the description, with case ignored.
            s = Run("type action_search LONG");
            Assert.Equal(new[] { "News" }, Headers(s));
            Assert.Equal(new[] { "Quillford Gazette" }, Titles(s));
            s = Run("type action_search notes");
            // Both matches sit under different topics; only those two headers stay, still in
            // Topics order.
            Assert.Equal(new[] { "Tech", "Food & Drink" }, Headers(s));
            Assert.Equal(new[] { "Circuit Notes", "Brew Notes" }, Titles(s));
            s = Run("type action_search zzz");
            Assert.Empty(Headers(s));
            Assert.Empty(Titles(s));
            // Typing an empty search restores every header.
            Assert.Equal(Topics, Headers(Run("type action_search")));
        }

        [Fact]
        public async Task SubscribeWithoutAccountStoresTheSourceSwitchesItsLayoutAndReloadsTheSourcesPage()
        {
            Open();
            // Tapping add only opens a confirmation; nothing is stored until YES.
            Assert.Contains("Are you sure you want to subscribe to Juniper Dispatch?", Run("type action_search juniper", "tap btnAdd"));
            var s = Run("tap YES");
            Assert.Contains("You have successfully subscribed to Juniper Dispatch", s);
            Assert.Contains("#btnDelete", Row(s, "Juniper Dispatch"));
            // Without an account the subscription goes only to the local repository, as exactly
            // one stored source.
            Assert.Single(await Repository.GetSources("Juniper Dispatch"));
            // After the alert is dismissed and back is pressed, the sources page has been reloaded
            // with the new source.
            Assert.Contains("Juniper Dispatch", Titles(Run("tap OK", "back")));
        }

        [Fact]
        public async Task UnsubscribeWithoutAccountRemovesTheSourceOnlyOnYes()
        {
            Open();
            // NO dismisses the confirmation and leaves both the row and the stored source
            // untouched.
            var s = Run("type action_search world wire", "tap btnDelete", "tap NO");
            Assert.Contains("#btnDelete", Row(s, "World Wire"));
            Assert.NotEmpty(await Repository.GetSources("World Wire"));
            Assert.Contains("Are you sure you want to unsubscribe from World Wire?", Run("tap btnDelete"));
            s = Run("tap YES");
            Assert.Contains("You have successfully unsubscribed from World Wire", s);
            Assert.Contains("#btnAdd", Row(s, "World Wire"));
            // YES removes every stored copy of the source, not just one.
            Assert.Empty(await Repository.GetSources("World Wire"));
            Assert.DoesNotContain("World Wire", Titles(Run("tap OK", "back")));
        }

        [Fact]
        public async Task SubscribeAndUnsubscribeSignedInGoThroughTheService()
        {
            Open(Env.NewUser());
            Run("type action_search juniper", "tap btnAdd", "tap YES", "tap OK");
            // The service records the feed URL, not the source name.
            Assert.Contains("http://juniper.example/rss", await ServiceSubscriptions());
            var s = Run("tap btnDelete", "tap YES");
            Assert.Contains("You have successfully unsubscribed from Juniper Dispatch", s);
            Assert.DoesNotContain("http://juniper.example/rss", await ServiceSubscriptions());
        }

        [Fact]
        public async Task SignedInWithTheServiceDownNeitherSubscribeNorUnsubscribeChangesAnything()
        {
            Open(Env.NewUser());
            Run("type action_search juniper", "tap btnAdd");
            // The service stops after the confirmation is shown but before YES, so only the
            // subscription call itself fails.
            Env.StopService();
            var s = Run("tap YES");
            Assert.Contains("Failed to add subscription", s);
            Assert.Contains("#btnAdd", Row(s, "Juniper Dispatch"));
            Assert.Empty(await Repository.GetSources("Juniper Dispatch"));
            // The unsubscribe path is tried in the same session against the subscription made
            // during the first run; it must also leave the row and the local copy as they were.
            s = Run("tap OK", "type action_search world wire", "tap btnDelete", "tap YES");
            Assert.Contains("Failed to unsubscribe from World Wire", s);
            Assert.Contains("#btnDelete", Row(s, "World Wire"));
            Assert.NotEmpty(await Repository.GetSources("World Wire"));
        }

        [Fact]
        public void AddByUrlIgnoresAnEmptyFieldAndRejectsTextWithoutADot()
        {
            Open();
            // Subscribing with an empty field keeps the dialog open with its status hidden.
            var s = Run("menu action_add", "tap btnSubscribe");
            Assert.Contains("#tvStatus (gone)", s);
            Assert.Contains("#btnSubscribe", s);
            // Text without a dot is rejected with a visible status message.
            Assert.Contains("#tvStatus Invalid url", Run("type txtUrl notaurl", "tap btnSubscribe"));
        }

        [Fact]
        public async Task AddByUrlOfAListedSourceSubscribesSwitchesItsRowAndReloadsTheSourcesPage()
        {
            Open();
            // A URL typed without a scheme still matches the listed source.
            var s = Run("menu action_add", "type txtUrl juniper.example/rss", "tap btnSubscribe");
            Assert.Contains("You have successfully subscribed to Juniper Dispatch", s);
            Assert.Single(await Repository.GetSources("Juniper Dispatch"));
            Assert.Contains("#btnDelete", Row(s, "Juniper Dispatch"));
            s = Run("tap OK", "menu action_add", "type txtUrl http://juniper.example/rss", "tap btnSubscribe");
            Assert.Contains("You are already subscribed to Juniper Dispatch", s);
            Assert.Contains("Juniper Dispatch", Titles(Run("tap OK", "back")));
        }

        [Fact]
        public async Task AddByUrlWithoutAccountAddsAFeedTheServiceKnowsAndReloadsTheSourcesPage()
        {
            Open();
            var s = Run("menu action_add", "type txtUrl lighthouseweekly.example/rss", "tap btnSubscribe");
            Assert.Contains("The feed url has successfully been added to your subscriptions", s);
            Assert.Equal("Lighthouse Weekly", (await Repository.GetNewsSource("http://lighthouseweekly.example/rss")).Name);
            // The analytics hit is written into the screen dump, which is why it can be asserted
            // here.
            Assert.Contains("hit: category=Action, action=Added news source, label=Lighthouse Weekly", s);
            Assert.Contains("Lighthouse Weekly", Titles(Run("tap OK", "back")));
        }

        [Fact]
        public async Task AddByUrlSignedInAddsTheFeedToTheAccount()
        {
            Open(Env.NewUser());
            var s = Run("menu action_add", "type txtUrl lighthouseweekly.example/rss", "tap btnSubscribe");
            Assert.Contains("The feed url has successfully been added to your subscriptions", s);
            Assert.Contains("http://lighthouseweekly.example/rss", await ServiceSubscriptions());
            Assert.NotNull(await Repository.GetNewsSource("http://lighthouseweekly.example/rss"));
        }

        [Fact]
        public async Task AddByUrlTheServiceDoesNotKnowGivesTheErrorAlertAndStoresNothing()
        {
            Open();
            var s = Run("menu action_add", "type txtUrl https://nowhere.example/rss", "tap btnSubscribe");
            Assert.Contains("Failed to add subscription! The url may be invalid", s);
            Assert.Null(await Repository.GetNewsSource("https://nowhere.example/rss"));
        }

        [Fact]
        public void HeaderCountsTakeOnlyExactTopicMatchesUnderEachHeader()
        {
            Open();
            // Each subscription's name and category are the same string: two exact "News", one
            // lowercase "news", one "Tech" and one "Uncategorized".
            var subs = new[] { "News", "News", "news", "Tech", "Uncategorized" }.Select(c => new Subscription { Name = c, Category = c }).ToList();
            // The adapter is built directly, with only News and Tech as headers, so header
            // counting is tested without the screen.
            var adapter = new RecommendedSubsAdapter(phone.CurrentActivity, subs, new[] { "News", "Tech" });
            Assert.Equal(2, adapter.NumHeaders);
            // "news" differs in case, so News counts 2. Tech counts 1, and "Uncategorized" falls
            // under no header.
            Assert.Equal(2, adapter.GetCountForHeader(0));
            Assert.Equal(1, adapter.GetCountForHeader(1));
        }
    }
}
