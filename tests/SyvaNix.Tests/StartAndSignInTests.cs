/*
 * Walks the start-up path: the first-run wizard, the sign-in page and the fingerprint flows,
 * checking the page that follows and the values stored in Settings. Tests reset Settings with
 * Harness.ClearSettings, then set the flags that choose the start page before calling Ui.Start.
 * Fingerprint prompts and alerts appear in Ui.Dialog under a bracketed tag and are answered by
 * button text through Ui.Answer. The two private helpers build the states that the fingerprint
 * tests share.
 */
using System.Linq;
using Microsoft.AppCenter;
using SyvaNix.Helpers;
using SyvaNix.Pages;
using Xamarin.Forms;
using Xunit;

namespace SyvaNix.Tests
{
    /// <summary>
    /// Jobs 1 to 5: the start, the first-run wizard, and signing in by hand or by fingerprint.
    /// </summary>
    public class StartAndSignInTests
    {
        [Fact]
        public void StartShowsTheWizardFirstAndSignInOnceSetupIsDone()
        {
            Harness.ClearSettings();
            Ui.Start();
            Assert.IsType<NewUserStartupPage>(Ui.Page);
            // Starting the app also starts AppCenter, even before setup is done.
            Assert.True(AppCenter.Started);

            // Once PerformedInitialSetup is true, a fresh start opens the sign-in page instead of
            // the wizard.
            Settings.PerformedInitialSetup = true;
            Ui.Start();
            Assert.IsType<LogonPage>(Ui.Page);
        }

        [Fact]
        public void WizardKeepsEachAnswerAndGoesOnToTieFingerprintWhenChosen()
        {
            Harness.ClearSettings();
            Ui.Start();
            Ui.Click("Next");
            Assert.NotNull(Ui.Label("Would you like to use your fingerprint to sign in?"));
            Ui.Find<Switch>().IsToggled = true;
            Ui.Click("Next");
            Assert.NotNull(Ui.Label("Do you want to use maps when available?"));
            Ui.Find<Switch>().IsToggled = false;
            Ui.Click("Next");
            // Going back to the maps step shows the answer given there earlier, so each step keeps
            // its own answer.
            Ui.Click("Previous");
            Assert.False(Ui.Find<Switch>().IsToggled);
            Ui.Click("Next");
            // The switch on the last step sets SendUsageStatistics.
            Ui.Find<Switch>().IsToggled = true;
            Ui.Click("Finished");

            Assert.True(Settings.PerformedInitialSetup);
            Assert.True(Settings.UseFingerprintScanner);
            Assert.False(Settings.UseMapsWhenAvailable);
            Assert.True(Settings.SendUsageStatistics);
            // Because fingerprint sign-in was chosen, finishing leads to the page that ties a
            // fingerprint to credentials rather than to sign-in.
            Assert.IsType<TieFingerprintToCredentials>(Ui.Page);
        }

        [Fact]
        public void WizardSkipsTheFingerprintQuestionWithoutAReader()
        {
            Harness.ClearSettings();
            // Without a fingerprint reader, the welcome step goes straight to the maps question,
            // and Previous returns to the welcome text.
            Ui.Start(reader: false);
            Ui.Click("Next");
            Assert.NotNull(Ui.Label("Do you want to use maps when available?"));
            Ui.Click("Previous");
            Assert.NotNull(Ui.Label("Welcome! A few questions to set up the app."));
            Ui.Click("Next");
            Ui.Click("Next");
            Ui.Click("Finished");
            Assert.IsType<LogonPage>(Ui.Page);
        }

        [Fact]
        public void GoodLoginOpensThePeriodsAndRemembersTheUserName()
        {
            Harness.ClearSettings();
            Settings.PerformedInitialSetup = true;
            Ui.Start();
            Ui.Type(0, "ann.carter");
            Ui.Type(1, "Spring2026");
            // The first switch makes the user name remembered; the next start fills the first
            // Entry with it.
            Ui.Find<Switch>().IsToggled = true;
            // The last switch on the page reveals the password, so the password Entry stops
            // masking its text.
            Ui.Page.Descendants().OfType<Switch>().Last().IsToggled = true;
            Assert.False(Ui.Page.FindByName<Entry>("tbPassword").IsPassword);
            Ui.Click("Login");
            Assert.IsType<PeriodsPage>(Ui.Page);

            Ui.Start();
            Assert.Equal("ann.carter", Ui.Find<Entry>().Text);
        }

        [Fact]
        public void BadLoginShowsTheAlertAndStays()
        {
            Ui.SignIn(password: "wrong");
            Assert.StartsWith("[alert] Bad login attempt", Ui.Dialog);
            // "Try again" closes the alert and leaves the user on the sign-in page.
            Ui.Answer("Try again");
            Assert.IsType<LogonPage>(Ui.Page);
        }

        /// <summary>
        /// With fingerprint use on and both credentials stored, a start opens the scan prompt at
        /// once.
        /// </summary>
        private static void StartWithFingerprint()
        {
            Harness.ClearSettings();
            Settings.PerformedInitialSetup = true;
            Settings.UseFingerprintScanner = true;
            Settings.SavedUserName = "ann.carter";
            Settings.SavedPassword = "Spring2026";
            Ui.Start();
        }

        [Fact]
        public void GoodScanSignsInWithTheSavedCredentials()
        {
            StartWithFingerprint();
            Assert.StartsWith("[fingerprint] Scan your fingerprint", Ui.Dialog);
            // "touch the sensor" counts as a good scan, and "another finger" as a failed one.
            Ui.Answer("touch the sensor");
            Assert.IsType<PeriodsPage>(Ui.Page);
        }

        [Fact]
        public void BadScanOffersAnotherTryWhoseGoodScanSignsIn()
        {
            StartWithFingerprint();
            Ui.Answer("another finger");
            Assert.StartsWith("[alert] Bad scan", Ui.Dialog);
            Ui.Answer("Try again");
            Assert.StartsWith("[fingerprint]", Ui.Dialog);
            Ui.Answer("touch the sensor");
            Assert.IsType<PeriodsPage>(Ui.Page);
        }

        /// <summary>
        /// Taps the setup label on the sign-in page, then starts the test scan that the next answer
        /// completes.
        /// </summary>
        private static void BeginFingerprintSetup()
        {
            Harness.ClearSettings();
            Settings.PerformedInitialSetup = true;
            Ui.Start();
            Ui.Tap(Ui.Label("Set up fingerprint sign-in"));
            Ui.Click("Begin fingerprint test");
        }

        [Fact]
        public void FingerprintSetupTestsTheLoginAndSavesTheCredentials()
        {
            BeginFingerprintSetup();
            Ui.Answer("touch the sensor");
            Assert.IsType<TieFingerprintToCredentials>(Ui.Page);
            Ui.Type(0, "ann.carter");
            Ui.Type(1, "Spring2026");
            Ui.Tap(Ui.Label("Save credentials and test login"));

            Assert.IsType<PeriodsPage>(Ui.Page);
            Assert.True(Settings.UseFingerprintScanner);
            // The setup stores the typed credentials in Settings and turns fingerprint use on once
            // the test login succeeds.
            Assert.Equal("Spring2026", Settings.SavedPassword);
        }

        [Fact]
        public void FailedSetupScanAlertsAndGoesBack()
        {
            BeginFingerprintSetup();
            Ui.Answer("another finger");
            // A failed setup scan shows an alert, and OK leads back to the sign-in page.
            Assert.StartsWith("[alert] Scan not detected", Ui.Dialog);
            Ui.Answer("OK");
            Assert.IsType<LogonPage>(Ui.Page);
        }

        [Fact]
        public void StoppingFingerprintUseClearsTheSavedCredentials()
        {
            StartWithFingerprint();
            // Cancelling the scan and choosing to enter credentials by hand leaves the sign-in
            // page open, where the stop option is offered.
            Ui.Answer("Cancel");
            Ui.Answer("Enter credentials");
            Ui.Tap(Ui.Label("Stop using fingerprint sign-in"));
            Ui.Answer("Yes");

            Assert.False(Settings.UseFingerprintScanner);
            // Stopping fingerprint use empties the stored password and brings back the setup
            // label.
            Assert.Equal("", Settings.SavedPassword);
            Assert.NotNull(Ui.Label("Set up fingerprint sign-in"));
        }
    }
}
