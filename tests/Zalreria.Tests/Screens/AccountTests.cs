/*
 * Drives the login, sign-up and topic screens through the device's text commands. It checks
 * screens, dialogs, analytics hits, stored sources, saved settings and the account data on the
 * service. Run sends commands in order and returns the screen after the last one. Account creates
 * a service account, with subscriptions if any are given, and only then boots the phone, so the
 * device starts signed out. Dispose releases the phone and calls Env.Serve, the same call Account
 * makes before using the service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AndroidDevice;
using Xunit;
using Zalreria.Code;
using Zalreria.Data;

namespace Zalreria.Tests.Screens
{
    public class AccountTests : IDisposable
    {
        /// <summary>
        /// Set by each test, directly or through Account; Dispose accepts null.
        /// </summary>
        Phone phone;

        public void Dispose()
        {
            phone?.Dispose();
            Env.Serve();
        }

        /// <summary>
        /// Intermediate screens are discarded. With no commands the result is null.
        /// </summary>
        string Run(params string[] commands)
        {
            string screen = null;
            foreach (var c in commands)
                screen = phone.Run(c);
            return screen;
        }

        /// <summary>
        /// Trims each line of the screen dump so whole lines can be matched exactly, whatever their
        /// leading whitespace.
        /// </summary>
        static string[] Lines(string screen) => screen.Split('\n').Select(l => l.Trim()).ToArray();

        // An account made on the service (with these sources), then a device booted signed out.
        async Task<string> Account(params string[] sources)
        {
            var user = Env.NewUser();
            Env.Serve();
            var json = JSONHelper.SerializeJSON(new User { Username = user, Password = ServiceHelper.GetHash("secret1"), Email = "a@b.c" });
            Assert.Equal("\"Successful\"", await ServiceHelper.CreateUser(json));
            if (sources.Length > 0)
            {
                // Authentication is needed only to add subscriptions for the account. An account
                // without sources skips it.
                Assert.True(await ServiceHelper.Authenticate(user, "secret1", false));
                Assert.True(await ServiceHelper.AddSubscriptions(sources.ToList()));
            }
            phone = Env.Boot();
            return user;
        }

        /// <summary>
        /// Opens the login screen from the first screen, fills in both fields and submits.
        /// </summary>
        string LogIn(string user, string password) =>
            Run("tap btnLogin", "type txtUsername " + user, "type txtPassword " + password, "tap loginButton");

        /// <summary>
        /// The sign-up screen must already be open; the tests tap btnCreateUser first.
        /// </summary>
        string SignUp(string user, string password = "secret1", string repeat = "secret1", string email = "a@b.c") =>
            Run("type txtUsername " + user, "type txtPassword " + password, "type txtRepeatPassword " + repeat, "type txtEmail " + email, "tap btnSignUp");

        // The alert a sign-up gives, dismissed.
        string Refused(string user, string password = "secret1", string repeat = "secret1", string email = "a@b.c")
        {
            // Returns the screen showing the alert, then taps OK so the next attempt starts from
            // the sign-up form again.
            var screen = SignUp(user, password, repeat, email);
            Run("tap OK");
            return screen;
        }

        // A subscription stored before, which recreating the tables must drop.
        static Task Leftover() => Repository.SaveSubscriptions(new[] { new Subscription { UniqueId = "http://old.example/rss", Name = "Old", Category = "News" } });

        /// <summary>
        /// Names of the stored news sources, in the order GetNewsSources returns them.
        /// </summary>
        static async Task<string[]> StoredNames() => (await Repository.GetNewsSources()).Select(s => s.Name).ToArray();

        [Fact]
        public async Task LogInValidationAndWrongPasswordGiveAlerts()
        {
            var user = await Account();
            // Typing quoted spaces gives a whitespace-only username, and that counts as empty. The
            // next steps fill only the username, then give a wrong password. Each step raises its
            // own alert, and no credentials are saved.
            var screen = Run("tap btnLogin", "type txtUsername \"   \"", "tap loginButton");
            Assert.Contains("[dialog] \"Incomplete info\"", screen);
            Assert.Contains("Username cannot be empty", screen);
            screen = Run("tap OK", "type txtUsername " + user, "tap loginButton");
            Assert.Contains("Password cannot be empty", screen);
            screen = Run("tap OK", "type txtPassword wrong12", "tap loginButton");
            Assert.Contains("[dialog] \"Failure!\"", screen);
            Assert.IsType<LoginActivity>(phone.CurrentActivity);
            Assert.Null(SettingsHelper.GetCredentials(phone.CurrentActivity));
        }

        [Fact]
        public void LogInSignUpLinkOpensSignUp()
        {
            phone = Env.Boot();
            Assert.StartsWith("SignUpActivity", Run("tap btnLogin", "tap tvSignUp"));
        }

        [Fact]
        public async Task LogInWithoutSourcesOnTheServiceOpensTopics()
        {
            var user = await Account();
            Assert.Contains("hit: category=Action, action=Log in", LogIn(user, "secret1"));
            Assert.IsType<TopicsActivity>(phone.CurrentActivity);
            // The saved credentials are the encrypted username and the password hash. GetSubsSet
            // stays false because this account has no sources yet.
            Assert.Equal(new[] { ServiceHelper.Encrypt(user, true), ServiceHelper.GetHash("secret1") }, SettingsHelper.GetCredentials(phone.CurrentActivity));
            Assert.False(SettingsHelper.GetSubsSet(phone.CurrentActivity));
        }

        [Fact]
        public async Task LogInWithSourcesRestoresThemSortedAndOpensMain()
        {
            // The service holds two news feeds and one YouTube channel, and Leftover stores a
            // local source beforehand. After login only the service's sources remain. News sources
            // are sorted by name with positions 0 and 1, and the channel becomes the only video
            // source.
            var user = await Account("http://tidewater.example/rss", "http://byteharbor.example/rss", "https://www.youtube.com/user/circuitnotes");
            await Leftover();
            LogIn(user, "secret1");
            var main = Assert.IsType<MainActivity>(phone.CurrentActivity);
            var news = await Repository.GetNewsSources();
            Assert.Equal(new[] { "Byte Harbor", "Tidewater Ledger" }, news.Select(s => s.Name));
            Assert.Equal(new[] { 0, 1 }, news.Select(s => s.SortedPosition));
            Assert.Single(await Repository.GetVideoSources());
            Assert.True(SettingsHelper.GetSubsSet(main));
            Assert.Equal("1.0.0", SettingsHelper.GetAppVersion(main));
            // Going back from the main screen leaves the app.
            Assert.Contains("(home screen)", Run("back"));
        }

        [Fact]
        public async Task SignUpValidationRulesGiveTheirAlerts()
        {
            phone = Env.Boot();
            Run("tap btnCreateUser");
            // "  abcde  " is nine characters raw but five once trimmed, and it fails the length
            // rule, so the name is trimmed before that check. "abc def" keeps an inner space and
            // fails the spaces rule.
            Assert.Contains("Username must contain at least 6 characters", Refused("\"  abcde  \""));
            Assert.Contains("Username cannot contain spaces", Refused("\"abc def\""));
            var user = Env.NewUser();
            Assert.Contains("Password must contain at least 6 characters", Refused(user, "12345", "12345"));
            Assert.Contains("The password and repeated password do not match", Refused(user, "secret1", "secret2"));
            Assert.Contains("The email address provided is invalid", Refused(user, email: "a@bc"));
            Assert.Contains("The email address provided is invalid", Refused(user, email: "ab.c"));
            Assert.IsType<SignUpActivity>(phone.CurrentActivity);
            // None of the refused attempts created the account.
            Assert.False(await ServiceHelper.Authenticate(user, "secret1", false));
        }

        [Fact]
        public async Task SignUpCreatesTheAccountAndOpensTopics()
        {
            phone = Env.Boot();
            await Leftover();
            var user = Env.NewUser();
            Run("tap btnCreateUser");
            // The username is padded with spaces and still succeeds. The saved credential is the
            // encrypted unpadded name, and the Leftover source has been dropped.
            Assert.Contains("hit: category=Action, action=Create account", SignUp("\" " + user + " \""));
            Assert.IsType<TopicsActivity>(phone.CurrentActivity);
            Assert.Equal(ServiceHelper.Encrypt(user, true), SettingsHelper.GetCredentials(phone.CurrentActivity)[0]);
            Assert.Empty(await StoredNames());
            Assert.True(await ServiceHelper.Authenticate(user, "secret1", false));
        }

        [Fact]
        public async Task SignUpWithATakenUsernameGivesConflict()
        {
            var user = await Account();
            Run("tap btnCreateUser");
            var screen = SignUp(user);
            // A taken username raises the Conflict dialog and stays on the sign-up screen.
            Assert.Contains("[dialog] \"Conflict!\"", screen);
            Assert.IsType<SignUpActivity>(phone.CurrentActivity);
        }

        [Fact]
        public void TopicTilesAreGreyUntilChosenAndNextShowsOnlyWithAChoice()
        {
            phone = Env.Boot();
            // Skip leads to the topics screen with 11 tiles, all greyed, and Next is hidden.
            var tiles = Lines(Run("tap skipButton")).Where(l => l.StartsWith("ImageView #imgSelectTopic")).ToArray();
            Assert.Equal(11, tiles.Length);
            Assert.All(tiles, t => Assert.EndsWith("grey filter", t));
            Assert.Contains("ImageButton #btnNext image (none) (gone)", Lines(phone.Screen()));
            // Tapping tile 2 shows its image without the grey filter and reveals Next. Tapping it
            // again greys it and hides Next.
            var screen = Lines(Run("item grdView 2"));
            Assert.Contains("ImageView #imgSelectTopic image topicTech", screen);
            Assert.Contains("ImageButton #btnNext image (none)", screen);
            screen = Lines(Run("item grdView 2"));
            Assert.Contains("ImageView #imgSelectTopic image topicTech, grey filter", screen);
            Assert.Contains("ImageButton #btnNext image (none) (gone)", screen);
        }

        [Fact]
        public void NextWithNoTopicGivesTheSnackbar()
        {
            phone = Env.Boot();
            // Selecting and then deselecting tile 0 leaves no topic chosen.
            Run("tap skipButton", "item grdView 0", "item grdView 0");
            // Next is hidden then; its handler is reached only from code.
            MainThread.Send(() => phone.CurrentActivity.FindViewById(Resource.Id.btnNext).PerformClick());
            Assert.Contains("Snackbar: At least one topic must be selected in order to proceed! [OK]", phone.Run("screen"));
            Assert.IsType<TopicsActivity>(phone.CurrentActivity);
        }

        [Fact]
        public async Task TopicsWithoutAccountSaveTheChosenTopicsSourcesAndOpenMain()
        {
            phone = Env.Boot();
            // Tile 7 is tapped twice, so it ends deselected and only tile 2's topic is saved. Its
            // sources are sorted by name with positions 0 to 2, and one of them is also stored as
            // the only video source.
            var screen = Run("tap skipButton", "item grdView 2", "item grdView 7", "item grdView 7", "tap btnNext");
            Assert.Contains("hit: category=Action, action=Subscriptions set, label=Without account", screen);
            var main = Assert.IsType<MainActivity>(phone.CurrentActivity);
            var news = await Repository.GetNewsSources();
            Assert.Equal(new[] { "Byte Harbor", "Circuit Notes", "Gadget Orchard" }, news.Select(s => s.Name));
            Assert.Equal(new[] { 0, 1, 2 }, news.Select(s => s.SortedPosition));
            Assert.Equal("Circuit Notes", Assert.Single(await Repository.GetVideoSources()).Name);
            Assert.True(SettingsHelper.GetSubsSet(main));
            Assert.Equal("1.0.0", SettingsHelper.GetAppVersion(main));
        }

        [Fact]
        public async Task CountryNamesComeFirstWithinTenNamesPerTopic()
        {
            // With the country code tz, this topic's list is capped at ten distinct names. Names
            // for that country come first and push some general names out.
            phone = Env.Boot("tz");
            Run("tap skipButton", "item grdView 0", "tap btnNext");
            var names = (await StoredNames()).Distinct().ToArray();
            Assert.Equal(10, names.Length);
            Assert.Contains("Dar Daily", names);
            Assert.Contains("Kilimanjaro Times", names);
            Assert.DoesNotContain("Harborview Bulletin", names);
            Assert.DoesNotContain("Kampala Chronicle", names);
        }

        [Fact]
        public async Task OtherCountriesGetTheFirstTenGeneralNames()
        {
            // For ke the topic gives the first ten general names. A later general name and the
            // country-specific name are both left out.
            phone = Env.Boot("ke");
            Run("tap skipButton", "item grdView 0", "tap btnNext");
            var names = (await StoredNames()).Distinct().ToArray();
            Assert.Equal(10, names.Length);
            Assert.Contains("Ironbridge Report", names);
            Assert.DoesNotContain("Silverpine Post", names);
            Assert.DoesNotContain("Nairobi Notes", names);
        }

        [Fact]
        public async Task TopicsWithAccountAddThemOnTheServiceAndOpenMain()
        {
            phone = Env.Boot();
            Run("tap btnCreateUser");
            SignUp(Env.NewUser());
            Assert.Contains("hit: category=Action, action=Subscriptions set, label=With account", Run("item grdView 2", "tap btnNext"));
            Assert.IsType<MainActivity>(phone.CurrentActivity);
            // ProcessSubs parses the service's subscription string. It holds Circuit Notes twice,
            // once as news and once as video, while the local news sources list each name only
            // once.
            var onService = await NewsLoader.ProcessSubs(await ServiceHelper.GetSubscriptions());
            Assert.Equal(new[] { "Byte Harbor", "Circuit Notes", "Circuit Notes", "Gadget Orchard" }, onService.Select(s => s.Name).OrderBy(n => n));
            Assert.Equal(new[] { "Byte Harbor", "Circuit Notes", "Gadget Orchard" }, await StoredNames());
        }

        [Fact]
        public void TopicsServiceFailureGivesTheAlertAndStays()
        {
            phone = Env.Boot();
            Run("tap skipButton", "item grdView 0");
            // The service is stopped after a topic is chosen. Even without an account, Next then
            // fails, stays on the topics screen and leaves GetSubsSet false.
            Env.StopService();
            Assert.Contains("Snackbar: Failed to set news sources. Please check your network connection and try again [OK]", phone.Run("tap btnNext"));
            Assert.IsType<TopicsActivity>(phone.CurrentActivity);
            Assert.False(SettingsHelper.GetSubsSet(phone.CurrentActivity));
        }

        [Fact]
        public void TopicsWithAccountServiceFailureGivesTheAlertAndStays()
        {
            phone = Env.Boot();
            Run("tap btnCreateUser");
            SignUp(Env.NewUser());
            Run("item grdView 0");
            Env.StopService();
            // With an account the failure message says "add" where the path without an account
            // says "set".
            Assert.Contains("Snackbar: Failed to add news sources. Please check your network connection and try again [OK]", phone.Run("tap btnNext"));
            Assert.IsType<TopicsActivity>(phone.CurrentActivity);
        }
    }
}
