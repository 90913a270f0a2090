/*
 * Drives the settings screen and the screens around it on a simulated device. Each test boots a
 * fresh phone through Start, sends it text commands through Phone.Run, and asserts on the screen
 * text that comes back, on the default shared preferences or on the static sign-in fields. xUnit
 * builds a new instance for every test, so phone belongs to a single test and Dispose releases it.
 * Start must run before Do, FontSize or Prefs, because all of them use phone.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Preferences;
using AndroidDevice;
using Xunit;
using Zalreria.Data;

namespace Zalreria.Tests.Screens
{
    public class SettingsTests : IDisposable
    {
        Phone phone;

        /// <summary>
        /// phone stays null when Env.Boot throws, so the null check keeps Dispose from adding a
        /// second failure.
        /// </summary>
        public void Dispose() => phone?.Dispose();

        // A fresh device through the first run (signed up as user, or skipped) with these topics (grid positions): the main screen.
        string Start(string user = null, int topics = 1)
        {
            phone = Env.Boot();
            // With no user, the first run is skipped while signed out. Otherwise an account is
            // created, with the same password typed into both password fields.
            if (user == null)
                phone.Run("tap skipButton");
            else
                Do("tap btnCreateUser", "type txtUsername " + user, "type txtEmail " + user + "@mail.example",
                    "type txtPassword secret1", "type txtRepeatPassword secret1", "tap btnSignUp");
            // Selects the first topics grid positions; for example, topics 11 taps items 0 through
            // 10. The screen shown after btnNext is returned.
            for (int i = 0; i < topics; i++)
                phone.Run("item grdView " + i);
            return phone.Run("tap btnNext");
        }

        /// <summary>
        /// ToList makes every command run in order. Last alone on a Select over an array may call
        /// the selector only for the final element.
        /// </summary>
        string Do(params string[] commands) => commands.Select(phone.Run).ToList().Last();

        /// <summary>
        /// Lines are trimmed before matching, so the result has no indentation. First throws when
        /// no line matches, which fails the test.
        /// </summary>
        static string Line(string screen, string start) => screen.Split('\n').Select(l => l.Trim()).First(l => l.StartsWith(start));

        /// <summary>
        /// Counts one title row for each article listed on the screen.
        /// </summary>
        static int Rows(string screen) => screen.Split('\n').Count(l => l.Trim().StartsWith("TextView #title "));

        // The body font size in the HTML the web view on screen was given (the screen shows only its text, links and images).
        string FontSize()
        {
            const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            // Reads the web view's private history list by reflection; its last entry is the page
            // loaded most recently.
            var history = (IList)typeof(Android.Webkit.WebView).GetField("history", f).GetValue(phone.Find("webView1"));
            var page = history[history.Count - 1];
            // Captures the text between font-size: and the next semicolon inside the body rule;
            // for example, font-size:x-large; gives x-large.
            return Regex.Match((string)page.GetType().GetField("Html", f).GetValue(page), @"body \{[^}]*font-size:([^;]+);").Groups[1].Value;
        }

        /// <summary>
        /// Reads the same default preferences that the settings screen writes to.
        /// </summary>
        Android.Content.ISharedPreferences Prefs() => PreferenceManager.GetDefaultSharedPreferences(phone.CurrentActivity);

        [Fact]
        public void SignedOutSettingsOpenLogInCreateAccountAndAbout()
        {
            Start();
            var s = phone.Run("tap tbSettings");
            Assert.Contains("PreferenceView \"Log in\"", s);
            Assert.Contains("PreferenceView \"Create account\"", s);
            Assert.DoesNotContain("Log out", s);
            // Each entry is reached again after a back, which shows that settings stays underneath
            // every screen it opens.
            Assert.StartsWith("LoginActivity", Do("tap Log in"));
            Assert.StartsWith("SignUpActivity", Do("back", "tap Create account"));
            Assert.StartsWith("AboutActivity", Do("back", "tap About"));
            Assert.StartsWith("SettingsActivity", phone.Run("back"));
        }

        [Fact]
        public void AboutFromSignedInSettingsShowsTheVersionNameAndContact()
        {
            Start(Env.NewUser());
            var s = Do("tap tbSettings", "tap About");
            Assert.Equal("TextView #tvBuildNumber Version 1.0.0", Line(s, "TextView #tvBuildNumber"));
            Assert.Equal("TextView #tvContact Contact us", Line(s, "TextView #tvContact"));
        }

        [Fact]
        public void LogOutAsksFirstThenClearsTheCredentialsSendsTheHitAndClearsTheStack()
        {
            Start(Env.NewUser());
            var s = Do("tap tbSettings", "tap Log out");
            // Log out must first open a confirmation dialog rather than sign out at once.
            Assert.DoesNotContain("\"Log in\"", s);
            Assert.Contains("[dialog] \"Confirm log out\"", s);
            // Declining closes the dialog and leaves the stored credentials in place.
            s = phone.Run("tap NO");
            Assert.DoesNotContain("[dialog]", s);
            Assert.NotNull(SettingsHelper.GetCredentials(phone.CurrentActivity));
            // Confirming lands on MainActivity and records the log-out hit. It also empties both
            // the stored credentials and the static copies held by ServiceHelper.
            s = Do("tap Log out", "tap YES");
            Assert.StartsWith("MainActivity", s);
            Assert.Contains("hit: category=Action, action=Log out", s);
            Assert.Null(SettingsHelper.GetCredentials(phone.CurrentActivity));
            Assert.Null(ServiceHelper.EncryptedUsername);
            Assert.Null(ServiceHelper.PasswordHash);
            Assert.Contains("PreferenceView \"Log in\"", phone.Run("tap tbSettings"));
            // Two backs from settings leave the app, so confirming log out left only the main
            // screen beneath settings.
            Assert.StartsWith("(home screen)", Do("back", "back"));
        }

        [Fact]
        public async Task FontSizeIsSavedAndSetsTheArticlePagesText()
        {
            Start();
            var id = (await Repository.GetNews()).First(n => n.Title == "Leaders meet for climate talks").UniqueId;
            Do("start NewsItemActivity Url=" + id);
            // Before any choice is made, the article page uses the medium size.
            Assert.Equal("medium", FontSize());
            Do("back", "tap tbSettings", "tap Font size", "tap Extra large");
            // The Extra large choice is saved as x-large, the same value the page's body rule
            // receives.
            Assert.Equal("x-large", Prefs().GetString("FONT_SIZE", null));
            // The size is checked on both article screens, each loaded after the change.
            Assert.StartsWith("ItemDetailActivity", Do("back", "item gridview 0"));
            Assert.Equal("x-large", FontSize());
            Do("back", "start NewsItemActivity Url=" + id);
            Assert.Equal("x-large", FontSize());
        }

        [Fact]
        public void ArticlesToLoadReachesTheOpenStreamThroughItsListener()
        {
            // Eleven topics give a first load of exactly 50 rows, the count before the setting
            // changes.
            Assert.Equal(50, Rows(Start(topics: 11)));
            Do("tap tbSettings", "tap Articles to load", "tap 100");
            Assert.Equal("100", Prefs().GetString("ARTICLES_TO_LOAD", null));
            phone.Run("back");
            // After 100 is chosen, a refresh must list more than 50 rows, without the main screen
            // being reopened.
            Assert.True(Rows(phone.Run("refresh swipe_container")) > 50);
        }

        [Fact]
        public void AutoPlayPlaysTheVideoAndOffOnlyCuesIt()
        {
            Start();
            Assert.Contains("#myPlayer playing ", Do("page 1", "item content_layout 0"));
            Do("back", "tap tbSettings", "tap Play videos automatically");
            // Tapping toggles the option off. The default of true makes a missing key fail this
            // check.
            Assert.False(Prefs().GetBoolean("AUTO_PLAY", true));
            // With auto play off, the same video is only cued.
            Assert.Contains("#myPlayer cued ", Do("back", "item content_layout 0"));
        }

        [Fact]
        public async Task NewsItemShowsTheArticleOpensTheOriginalAndBackWalksTheWebHistory()
        {
            Start();
            var id = (await Repository.GetNews()).First(n => n.Title == "Leaders meet for climate talks").UniqueId;
            var s = Do("start NewsItemActivity Url=" + id);
            // Once loading finishes, the progress bar sits at 100% and is hidden.
            Assert.Equal("ProgressBar #progressBar progress 100% (gone)", Line(s, "ProgressBar"));
            var page = Line(s, "WebView #webView1");
            Assert.StartsWith("WebView #webView1 Leaders meet for climate talks Compass Daily", page);
            // Rotating must keep the same page text.
            Assert.Equal(page, Line(phone.Run("rotate"), "WebView #webView1"));
            // The lead image moves to the top of the page and is taken out of the text.
            Assert.EndsWith("| images: http://newsfeed.example/images/tram-stop.png http://news-service.example/Logos/compassdaily.jpg http://newsfeed.example/images/ad-banner.png", page);
            // Open original sends a VIEW intent carrying the item's id.
            Assert.Contains("sent: android.intent.action.VIEW " + id, phone.Run("menu Open original"));
            // A link that fails to load replaces the article; back then walks the web history to
            // the article before it leaves the screen.
            Assert.DoesNotContain("Leaders meet", Line(Do("link webView1 http://newsfeed.example/missing"), "WebView #webView1"));
            Assert.Equal(page, Line(phone.Run("back"), "WebView #webView1"));
            Assert.StartsWith("MainActivity", phone.Run("back"));
        }

        [Fact]
        public void SlidingMenuTestHasTheListBehindWithTheMenusSettingsAlsoAfterRotation()
        {
            Start();
            // The same layout is required after start and after rotation. Exactly one ListView
            // shows that rotating adds no second menu list.
            foreach (var command in new[] { "start SlidingMenuTest", "rotate" })
            {
                var s = phone.Run(command);
                Assert.StartsWith("SlidingMenuTest \"My Activity\"\nSlidingMenu shadow 30px shadow, behind offset 120px, fade 0.25, touch Fullscreen\n", s);
                Assert.Contains("    FrameLayout #menu_frame\n      ListView\n", s);
                Assert.Single(Regex.Matches(s, "ListView"));
            }
        }

        [Fact]
        public void AddSubBySearchAndByUrlShowTheirLayouts()
        {
            Start();
            // Equal rather than Contains requires each screen to hold nothing but a FrameLayout.
            Assert.Equal("AddSubBySearchActivity \"My Activity\"\nFrameLayout\n", phone.Run("start AddSubBySearchActivity"));
            Assert.Equal("AddSubByUrlActivity \"My Activity\"\nFrameLayout\n", Do("back", "start AddSubByUrlActivity"));
        }
    }
}
