/*
 * Drives the app through the Ui helpers: sign in, open a report, then tap list rows, labels,
 * images and toolbar items. The tests then check the page type, the text bound to the details
 * page, the map's centre and pins, and the dialog that Phone keeps open. Platform services are
 * fetched through DependencyService. The fingerprint dialog is answered by button text, and
 * Ui.Answer runs the main loop so that the scan's task completes before its Result is read.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Plugin.Fingerprint.Abstractions;
using SyvaNix.Droid.Interfaces;
using SyvaNix.Helpers;
using SyvaNix.Models;
using SyvaNix.Pages;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SyvaNix.Tests
{
    /// <summary>
    /// Jobs 20 to 24: member details, the map, the help pages and the Android platform services.
    /// </summary>
    public class DetailsAndPlatformTests
    {
        /// <summary>
        /// Ui.Start sets Phone.Screen to TextWriter.Null, so this must be called after the app is
        /// started, or the lines it captures are lost to the next start.
        /// </summary>
        private static StringWriter Screen()
        {
            var screen = new StringWriter();
            Phone.Screen = screen;
            return screen;
        }

        [Fact]
        public void DetailsShowTheAddressAndATapOnTheNumberOrImageDialsIt()
        {
            Ui.OpenReport("OSRP");
            Ui.Row(2);
            var page = Assert.IsType<CustomerDetailsPage>(Ui.Page);
            Assert.Equal("Pin 100005 - Henry Diaz\r\n25 Orange Ave\r\nOrlando FL 32801 US", ((CustomerDetailModel)page.BindingContext).FormattedCustomerName);
            var screen = Screen();
            Ui.Tap(page.FindByName<Label>("phoneNumber"));
            Ui.Tap(page.FindByName<Image>("phoneImg"));
            // Each tap writes one dialer line, so the label and the image give 2; a trailing \r
            // that Split('\n') may leave does not stop StartsWith from matching.
            Assert.Equal(2, screen.ToString().Split('\n').Count(l => l.StartsWith("[dialer] ready to dial +1 407 555 0105")));
        }

        [Fact]
        public void NoNumberOnFileGivesAnAlert()
        {
            Ui.OpenReport("New partners - IP 40 or more");
            Ui.Row(1);
            Assert.False(Ui.Page.FindByName<Image>("phoneImg").IsVisible);
            Ui.Tap(Ui.Page.FindByName<Label>("phoneNumber"));
            // Ui.Dialog joins the prompt's lines with " / ", and Forms.Init puts "[alert] " before
            // the title, so this matches the title line.
            Assert.StartsWith("[alert] Phone number not available", Ui.Dialog);
        }

        [Fact]
        public void MapPinsTheMemberOrSaysMappingIsNotAvailable()
        {
            Ui.OpenReport("OSRP");
            Ui.Row(2);
            var map = Ui.Find<Map>();
            Assert.Equal(28.5421, map.VisibleRegion.Center.Latitude);
            Assert.Equal("Henry Diaz", Assert.Single(map.Pins).Label);


            // OpenReport clears the settings and starts the app anew, so this second report is
            // opened from a fresh sign-in.
            Ui.OpenReport("New partners - IP 40 or more");
            Ui.Row(1);
            Assert.NotNull(Ui.Label("Mapping not available"));
        }

        [Fact]
        public void MapsTurnedOffShowNoMap()
        {
            Ui.OpenReport("OSRP");
            // Set after OpenReport, whose ClearSettings turns maps back on, and before Row opens
            // the details page that reads it.
            Settings.UseMapsWhenAvailable = false;
            Ui.Row(2);
            Assert.Empty(Ui.Page.Descendants().OfType<Map>());
        }

        [Fact]
        public void TappingTheNoDataRowSaysTheMemberMayNotBeVisible()
        {
            Ui.OpenReport("OSRP", period: 2);
            Ui.Row(0);
            Assert.StartsWith("[alert] Data not available", Ui.Dialog);
        }

        [Fact]
        public void HelpPageShowsTheReportsHelpText()
        {
            Ui.OpenReport("Top sponsors - bonus qualified");
            Ui.Toolbar("Help");
            Assert.IsType<HelpPage>(Ui.Page);
            Assert.Equal(Strings.HelpTopSponsors, ((HtmlWebViewSource)Ui.Find<WebView>().Source).Html);
        }

        [Fact]
        public void PlatformServiceDialsAndGivesTheCulture()
        {
            Ui.Start();
            var screen = Screen();
            var platform = DependencyService.Get<SyvaNix.Interfaces.IRenveVoInterfaces>();
            Assert.IsType<RenveVoInterfaces>(platform);
            platform.Call("+1 555 0100", "Ann");
            Assert.Contains("[dialer] ready to dial +1 555 0100", screen.ToString());
            Assert.Equal(CultureInfo.CurrentCulture, platform.GetCurrentCulture());
            Assert.Equal(0, platform.GetSafeArea().Top);
        }

        [Fact]
        public void FingerprintScannerReportsTheReaderAndTheScanStatus()
        {
            Harness.ClearSettings();
            Ui.Start();
            var scanner = DependencyService.Get<SyvaNix.Interfaces.IFingerprintScannerInterface>();
            Assert.Equal(FingerprintAvailability.Available, scanner.HasReader().Result);

            var scan = scanner.Authenticate("Scan now", "Stop", "Password");
            Assert.Equal("[fingerprint] Scan now", Ui.Dialog);
            Assert.Equal(new[] { "touch the sensor", "another finger", "Stop", "Password" }, Phone.OpenPrompt.Buttons);
            // Choose finds the button's index by its text, 0 here, and Ui.Answer then runs the
            // main loop so that continuations on the scan can finish before Result is read.
            Ui.Answer("touch the sensor");
            Assert.Equal((int)FingerprintAuthenticationResultStatus.Succeeded, scan.Result);

            scan = scanner.Authenticate("Scan now", "Stop", "Password");
            // Index 3, the fallback button given as the third argument of Authenticate.
            Ui.Answer("Password");
            Assert.Equal((int)FingerprintAuthenticationResultStatus.FallbackRequested, scan.Result);
        }
    }
}
