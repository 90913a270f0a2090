/*
 * Checks which screen the app opens at start, given what earlier runs saved in the data folder.
 * phone is booted in the field initializer, and xUnit makes a new instance for each test, so every
 * test begins on a fresh device. Restart then boots a new phone on the same data folder to stand
 * for a relaunch.
 */
using System;
using System.IO;
using AndroidDevice;
using Xunit;
using Zalreria.Data;

namespace Zalreria.Tests.Screens
{
    public class StartTests : IDisposable
    {
        Phone phone = Env.Boot();

        public void Dispose() => phone.Dispose();

        string Run(params string[] commands)
        {
            // Returns null when no commands are given.
            string screen = null;
            foreach (var c in commands)
                screen = phone.Run(c);
            return screen;
        }

        // Starts the app again on the same data folder, with nothing of the last run left in memory.
        void Restart()
        {
            // ServiceHelper's fields are static and would outlive the boot. Clearing them shows
            // that the new run loads them from storage.
            ServiceHelper.EncryptedUsername = null;
            ServiceHelper.PasswordHash = null;
            phone = Phone.Boot(typeof(XReader).Assembly, phone.DataDir);
        }

        /// <summary>
        /// Follows the same sign-up steps as SettingsTests.Start.
        /// </summary>
        void SignUp(string user) => Run("tap btnCreateUser", "type txtUsername " + user, "type txtEmail " + user + "@mail.example",
            "type txtPassword secret1", "type txtRepeatPassword secret1", "tap btnSignUp");

        [Fact]
        public void FreshDeviceStartsTheAppAndShowsTheAccountScreen()
        {
            Assert.IsType<XReader>(phone.CurrentActivity.Application);
            Assert.IsType<AccountActivity>(phone.CurrentActivity);
            var screen = phone.Screen();
            Assert.StartsWith("AccountActivity \"XReader\"", screen);
            Assert.Contains("Button #skipButton", screen);
            // Starting the app creates its data file under the device's data folder.
            Assert.True(File.Exists(Path.Combine(phone.DataDir, "files", "Documents", "xreader_data")));
            // The splash screen keeps no history: back leaves the app.
            Assert.Contains("(home screen)", Run("back"));
        }

        [Fact]
        public void AccountScreenButtonsOpenLoginSignUpAndTopics()
        {
            Assert.StartsWith("LoginActivity", Run("tap btnLogin"));
            Assert.StartsWith("AccountActivity", Run("back"));
            Assert.StartsWith("SignUpActivity", Run("tap btnCreateUser"));
            Assert.StartsWith("AccountActivity", Run("back"));
            Assert.StartsWith("TopicsActivity", Run("tap skipButton"));
        }

        [Fact]
        public void CredentialsAndSourcesSetOpenMainActivitySignedIn()
        {
            SignUp(Env.NewUser());
            // Choosing a topic and pressing next saves sources in addition to the credentials from
            // sign-up.
            Run("item grdView 0", "tap btnNext");
            var saved = SettingsHelper.GetCredentials(phone.CurrentActivity);
            Restart();
            Assert.IsType<MainActivity>(phone.CurrentActivity);
            // The saved pair is loaded back into ServiceHelper, the first element as the username
            // and the second as the hash.
            Assert.Equal(saved[0], ServiceHelper.EncryptedUsername);
            Assert.Equal(saved[1], ServiceHelper.PasswordHash);
        }

        [Fact]
        public void CredentialsOnlyOpenTopicsActivitySignedIn()
        {
            SignUp(Env.NewUser());
            Restart();
            // With credentials saved but no sources, the topics screen opens already signed in.
            Assert.IsType<TopicsActivity>(phone.CurrentActivity);
            Assert.NotNull(ServiceHelper.EncryptedUsername);
        }

        [Fact]
        public void SourcesSetWithoutAccountOpenMainActivity()
        {
            Run("tap skipButton", "item grdView 0", "tap btnNext");
            Restart();
            Assert.IsType<MainActivity>(phone.CurrentActivity);
            // Saved sources alone reach MainActivity, and no user is signed in.
            Assert.Null(ServiceHelper.EncryptedUsername);
        }
    }
}
