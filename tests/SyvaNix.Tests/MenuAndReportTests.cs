/*
 * Drives the app the way a user would, through the Ui helper: tests sign in, pick a period, open
 * the main menu or a report, then check the rows, toolbar, dialogs and stored Settings that
 * result. Rows are read back as view-model objects from Ui.Rows and cast to the row class each
 * report is expected to bind. Several tests use reflection to reach the private _token field of
 * MainMenuPage, so they can read or spoil the session ticket. The demo-account test also calls the
 * Bll report classes directly, with a ticket the service does not know.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Models;
using SyvaNix.Pages;
using SyvaNix.ResourceFiles;
using SyvaNix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SyvaNix.Tests
{
    /// <summary>
    /// Jobs 6 to 19: periods, the main menu, the settings page and the reports, on Ann's data in
    /// the service stand-in.
    /// </summary>
    public class MenuAndReportTests
    {
        /// <summary>
        /// Each read takes the rows as they are at that moment, so it can be compared before and
        /// after a filter or search; the cast throws if a list holds rows that are not
        /// BaseViewModel.
        /// </summary>
        private static string[] Names => Ui.Rows.Cast<BaseViewModel>().Select(r => r.Name).ToArray();

        [Fact]
        public void PeriodsAreGroupedByYearAndATapOpensTheMenuForThatPeriod()
        {
            Ui.SignIn();
            // Assert.Single holds because the three periods from sign-in all fall in one year, and
            // that group lists its months newest first.
            var year = Assert.Single(Ui.Rows.Cast<MonthGroupClass>());
            Assert.Equal("2026", year.LongName);
            Assert.Equal(new[] { "December", "November", "October" }, year.Select(m => m.LongName));

            // Index 1 is the second month in the list, November, so the menu's title is that
            // period written as yyyyMM.
            Ui.Period(1);
            Assert.IsType<MainMenuPage>(Ui.Page);
            Assert.Equal("202611", Ui.Page.Title);
        }

        [Fact]
        public void MenuOpensThePrivacyPolicyAndLogsOut()
        {
            Ui.SignIn();
            Ui.Period(0);
            // Index 13 of these 15 menu rows is the privacy policy row, so adding or moving a menu
            // row shifts the index used below.
            Assert.Equal(15, Ui.Rows.Length);
            // The field is found by its name as a string, so renaming _token makes GetField return
            // null and the test throws here.
            var token = (RenveVoTokenModel)typeof(MainMenuPage).GetField("_token", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ui.Page);
            var screen = new StringWriter();
            // Routing Phone.Screen to a StringWriter lets the browser request the menu writes be
            // read back as text.
            Phone.Screen = screen;
            Ui.Row(13);
            Assert.Contains("[browser] opens https://www.wellness-shop.example/web-page/privacy-notice", screen.ToString());

            Ui.Toolbar("Logout");
            // Logout empties the Ticket on the same token object the menu held, not on a copy.
            Assert.Equal("", token.Ticket);
            Assert.IsType<LogonPage>(Ui.Page);
        }

        [Fact]
        public void SettingsPageSavesItsSwitchesOnLeaving()
        {
            Ui.SignIn();
            Ui.Period(0);
            Ui.Toolbar("Settings");
            // The app goes to the background and comes back: the page appears a second time.
            ((IPageController)Ui.Page).SendDisappearing();
            ((IPageController)Ui.Page).SendAppearing();
            // Flattens every section of the page's TableView into one array; the cast fails if any
            // cell is not a SwitchCell.
            var cells = Ui.Find<TableView>().Root.SelectMany(section => section).Cast<SwitchCell>().ToArray();
            Assert.Equal(new[] { "Allow usage tracking", "Use maps when available" }, cells.Select(c => c.Text));
            Assert.True(cells[1].On);
            cells[1].On = false;
            cells[0].On = true;
            // The switches are only checked after Done because the page saves them when it is
            // left, not when each switch flips.
            Ui.Click("Done");

            Assert.IsType<MainMenuPage>(Ui.Page);
            Assert.False(Settings.UseMapsWhenAvailable);
            Assert.True(Settings.SendUsageStatistics);
        }

        [Fact]
        public void FastalkShowsTheVolumeSummaryWithItsTotal()
        {
            Ui.OpenReport("Fastalk / DLI volume");
            var rows = Ui.Rows.Cast<Rep0RowViewModel>().ToArray();
            Assert.Equal(new[] { "PV", "QLC", "Bronze legs", "Diamond legs", "QGV", "Lvl 1-3", "Lvl 1", "Lvl 2", "Lvl 3", "Lvl 4", "Lvl 5", "Total" },
                rows.Select(r => r.Name));
            // Index 4 is the QGV row; Actual and Compressed are already formatted strings with a
            // thousands separator and two decimals.
            Assert.Equal("1,027.75", rows[4].Actual);
            Assert.Equal("817.25", rows.Last().Compressed);
        }

        [Fact]
        public void OsrpFiltersByLevelAndReloadsOnCompression()
        {
            Ui.OpenReport("OSRP");
            Assert.Equal(new[] { "Grace Lee", "Marcus Bell", "Henry Diaz", "Ava Foster" }, Names);

            Ui.Toolbar("Lvl");
            // The level sheet is built from the data: "All", then only the levels present in the
            // rows (here 1, 2 and 4, with no 3), then "All" again and "Cancel".
            Assert.Equal(new[] { "All", "1", "2", "4", "All", "Cancel" }, Phone.OpenPrompt.Buttons);
            Ui.Answer("1");
            Assert.Equal(new[] { "Grace Lee", "Marcus Bell" }, Names);

            // Switching to uncompressed reloads the rows, after which level 3 is offered and keeps
            // a single member.
            Ui.Toolbar("Uncompressed");
            Ui.Toolbar("Lvl");
            Ui.Answer("3");
            Assert.Equal(new[] { "Ava Foster" }, Names);
        }

        [Fact]
        public void NewPartnersWithoutOrdersAreSearchedByPhone()
        {
            Ui.OpenReport("New partners without orders");
            Assert.Equal(new[] { "Chloe Kim" }, Names);
            // The search matches phone numbers as well as names: "704 555" keeps the row, while
            // text that matches nothing empties the list.
            Ui.Find<SearchBar>().Text = "704 555";
            Assert.Equal(new[] { "Chloe Kim" }, Names);
            Ui.Find<SearchBar>().Text = "nobody";
            Assert.Empty(Names);
        }

        [Fact]
        public void TopSponsorsSplitByBonusQualification()
        {
            Ui.OpenReport("Top sponsors - bonus qualified");
            Assert.Equal(new[] { "Grace Lee", "Ava Foster" }, Names);
            // Osrp joins the count of new partners and their names after a fixed label.
            Assert.Equal("New partners: 2 - Henry Diaz, Chloe Kim", ((Rep3TopSponsorsRowViewModel)Ui.Rows[0]).Osrp);
            Ui.OpenReport("Top sponsors - not bonus qualified");
            Assert.Equal(new[] { "Henry Diaz" }, Names);
        }

        [Fact]
        public void PossibleCancelledAsapsShowSectionA()
        {
            Ui.OpenReport("Possible cancelled ASAPs");
            var row = (Rep4PossibleCancelledAsapRowViewModel)Assert.Single(Ui.Rows);
            Assert.Equal("Chloe Kim", row.Name);
            // The level sheet closed with the back button chooses nothing.
            Ui.Toolbar("Lvl");
            // Dismissing the sheet closes it without any button, and Idle lets the async handler
            // finish; the toolbar still reads plain "Lvl", so no level was applied.
            Phone.OpenPrompt.Dismiss();
            Ui.Idle();
            Assert.Equal("Lvl", Ui.Page.ToolbarItems[0].Text.Trim());
            // A phone prefix with a country code still matches the one row.
            Ui.Find<SearchBar>().Text = "+1 704";
            Assert.Single(Ui.Rows);
        }

        [Fact]
        public void OnlyACustomerShowsSectionsAAndB()
        {
            Ui.OpenReport("Only a customer - A");
            Assert.Equal(new[] { "Olivia Reed", "Mia Turner" }, Names);
            // The second row's Note carries the member's last order date after a "Note:" label.
            Assert.Equal("Note: last order 12/9/2026", ((Rep5OnlyACustomerRowViewModel)Ui.Rows[1]).Note);
            Ui.OpenReport("Only a customer - B");
            Assert.Equal(new[] { "Sofia Gomez" }, Names);
        }

        [Fact]
        public void NewPartnersSplitByIpAndAsap()
        {
            // New partners are split at an IP of 40; the no-ASAP list can hold a member from the
            // under-40 list too.
            Ui.OpenReport("New partners - IP 40 or more");
            Assert.Equal(new[] { "Henry Diaz", "Emma Ward", "Lucas Hayes" }, Names);
            Ui.OpenReport("New partners - IP under 40");
            Assert.Equal(new[] { "Chloe Kim", "Liam Brooks" }, Names);
            Ui.OpenReport("New partners - no ASAP");
            Assert.Equal(new[] { "Liam Brooks" }, Names);
        }

        [Fact]
        public void NewQualificationsOfThisPeriod()
        {
            Ui.OpenReport("New qualifications this period");
            // This list is ordered by name, not by level; index 2 is the member whose Rank is
            // Diamond.
            Assert.Equal(new[] { "Ava Foster", "Emma Ward", "Grace Lee", "Henry Diaz", "Marcus Bell" }, Names);
            Assert.Equal("Diamond", ((BaseViewModel)Ui.Rows[2]).Rank);
        }

        [Fact]
        public void PartnersSortedByPointsPutTheLargestQgvFirstAndOpenOneDetailsPageAfterAReload()
        {
            Ui.OpenReport("Partners sorted by points");
            // Qgv strings come in descending order of points, largest first.
            Assert.Equal(new[] { "395.00", "362.25", "300.00" }, Ui.Rows.Cast<Rep8PartnersSortedByPointsRowViewModel>().Take(3).Select(r => r.Qgv));
            Ui.Toolbar("Uncompressed");
            // The stack depth is taken after the reload, so one tap must push exactly one details
            // page, not a second copy.
            var depth = Ui.Page.Navigation.NavigationStack.Count;
            Ui.Row(0);
            Assert.IsType<CustomerDetailsPage>(Ui.Page);
            Assert.Equal(depth + 1, Ui.Page.Navigation.NavigationStack.Count);
        }

        [Fact]
        public void RowTapAfterALevelFilterAndAReturnFromDetailsOpensThatMember()
        {
            Ui.OpenReport("Partners sorted by points");
            Ui.Toolbar("Lvl");
            // After filtering to level 2 and returning from a details page, both the toolbar text
            // and the list must still show that level.
            Ui.Answer("2");
            var names = Names;
            Ui.Row(0);
            Ui.Page.Navigation.PopAsync();
            Ui.Idle();
            // The level stays with the list and the toolbar that show it, for the search too.
            Assert.Equal("Lvl 2", Ui.Page.ToolbarItems[0].Text);
            // Every shown name contains "e", so the search leaves the filtered list unchanged.
            Ui.Find<SearchBar>().Text = "e";
            Assert.Equal(names, Names);
            // Tapping the last row checks that a row index maps into the filtered list; the
            // details name's first line, split at '\r', must end with that member's name.
            Ui.Row(names.Length - 1);
            var page = Assert.IsType<CustomerDetailsPage>(Ui.Page);
            Assert.EndsWith(names.Last(), ((CustomerDetailModel)page.BindingContext).FormattedCustomerName.Split('\r')[0]);
        }

        [Fact]
        public void EmptyReportShowsTheNoDataRow()
        {
            // Period 2 is the third month, which has no OSRP rows, so the list shows one
            // placeholder row holding the resource string.
            Ui.OpenReport("OSRP", period: 2);
            Assert.Equal(new[] { Strings.NoDataForThisReport }, Names);
        }

        [Fact]
        public void ExpiredSessionIsRenewedOrSaysLoggedOut()
        {
            Ui.SignIn();
            Ui.Period(0);
            var token = (RenveVoTokenModel)typeof(MainMenuPage).GetField("_token", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ui.Page);
            // The service rejects this ticket, so opening the report must renew it with the stored
            // password and still load the rows.
            token.Ticket = "expired";
            Ui.Row(1);
            Assert.Equal(new[] { "Grace Lee", "Marcus Bell", "Henry Diaz", "Ava Foster" }, Names);
            Assert.NotEqual("expired", token.Ticket);

            Ui.Page.Navigation.PopAsync();
            Ui.Idle();
            token.Ticket = "expired";
            // With a changed password the renewal fails, so the app shows the logged-out alert and
            // returns to sign-in after OK.
            token.Password = "changed";
            Ui.Row(2);
            Assert.StartsWith("[alert] You have been logged out", Ui.Dialog);
            Ui.Answer("OK");
            Assert.IsType<LogonPage>(Ui.Page);
        }

        [Fact]
        public void DemoAccountSignsInAndGetsSampleRowsWithoutTheService()
        {
            Ui.SignIn("AppleAppApproval001", "Review2026");
            Ui.Period(0);
            var demo = (RenveVoTokenModel)typeof(MainMenuPage).GetField("_token", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ui.Page);
            // The service knows no such ticket: the rows can only come from the Bll classes.
            demo.Ticket = "none";
            Assert.NotEmpty(new Rep2NewPartnerBll().GetTheData(demo).Result);
            Assert.NotEmpty(new Rep3TopSponsorsBll().GetTheData(demo).Result);
            Assert.NotEmpty(new Rep4CancelledAsapsBll().GetTheData(demo).Result);
            Assert.NotEmpty(new Rep5OnlyACustomerBll().GetTheData(demo).Result);
            Assert.NotEmpty(new Rep6NewPartnersBll().GetTheData(demo).Result);
            Assert.Equal("Tommie Storie", new Rep7NewQualificationsBll().GetTheData(demo).Result[0].FName1);
            // The sample data for this report holds 20 rows.
            Assert.Equal(20, new Rep8PartnersSortedByPointsBll().GetTheData(demo).Result.Length);
            // Menu row 1 opens a report that shows those 20 sample rows.
            Ui.Row(1);
            Assert.Equal(20, Ui.Rows.Length);
        }
    }
}
