/*
 * Checks the rules beneath the pages without driving them: year grouping in PeriodViewModel,
 * saving report settings and the session window on RenveVoTokenModel, the number and OSRP
 * formatters on BaseBll and BaseViewModel, and LoginBll with Rep1OsrpBll against the service. Each
 * test builds its objects directly. Harness.ClearSettings comes first wherever a default value is
 * checked.
 */
using System;
using System.Linq;
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Models;
using SyvaNix.ViewModels;
using Xunit;

namespace SyvaNix.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: period grouping, saved report settings, the session
    /// window, number and OSRP formats, sign-in and a report through the Bll classes.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void PeriodsAreGroupedByYearWithMonthNames()
        {
            Ui.Start();
            var vm = new PeriodViewModel(new[] { "202612", "202611", "201912" });
            Assert.Equal(new[] { "2026", "2019" }, vm.Months.Select(g => g.LongName));
            // ShortName holds the last two digits of the year, so 2026 gives "26".
            Assert.Equal("26", vm.Months[0].ShortName);
            Assert.Equal(new[] { "December", "November" }, vm.Months[0].Select(m => m.LongName));
            // Each month keeps its raw yyyyMM period string for later report calls.
            Assert.Equal("201912", vm.Months[1][0].Period);
        }

        [Fact]
        public void ReportSettingsAreSavedAndLoadedThroughSettings()
        {
            Harness.ClearSettings();
            // With cleared settings, report setting 1 starts with a RepLevel of 200.
            Assert.Equal(200, new RenveVoTokenModel().ReportSettings[1].RepLevel);
            var token = new RenveVoTokenModel();
            token.ReportSettings[1].RepLevel = 3;
            token.ReportSettings[1].SortBy1St = ReportSettingClass.SortTypes.Telephone;
            // SaveSettings writes through Settings, and a fresh token reads them back when it is
            // built, so values pass between instances only through Settings.
            token.SaveSettings();

            var loaded = new RenveVoTokenModel();
            Assert.Equal(3, loaded.ReportSettings[1].RepLevel);
            Assert.Equal(ReportSettingClass.SortTypes.Telephone, loaded.ReportSettings[1].SortBy1St);
        }

        [Fact]
        public void SessionIsValidForUnderTwentyMinutes()
        {
            // At 19.9 minutes the token is still valid, but at exactly 20 it is not, so the window
            // is strictly under 20 minutes.
            var token = new RenveVoTokenModel { LastAccessed = DateTime.Now.AddMinutes(-19.9) };
            Assert.True(token.TokenIsValid());
            token.LastAccessed = DateTime.Now.AddMinutes(-20);
            Assert.False(token.TokenIsValid());
            token.Ticket = "new";
            // Assigning a new Ticket makes the token valid again even though LastAccessed is still
            // 20 minutes back.
            Assert.True(token.TokenIsValid());
        }

        [Fact]
        public void NumbersAndOsrpFiguresAreFormatted()
        {
            // FormatIp uses the named culture's separators and always writes two decimals.
            Assert.Equal("1,234.50", BaseBll.FormatIp(1234.5m, "en-US"));
            Assert.Equal("1.234,50", BaseBll.FormatIp(1234.5m, "de-DE"));
            // FormatOsrp drops the "OSRP:" prefix and outer spaces but keeps the inner spacing; in
            // a code like "AB 12" it removes the space and puts " - " around the dash.
            Assert.Equal("3 /  5 / 1 / 0", BaseViewModel.FormatOsrp("OSRP:   3 /  5 / 1 / 0 "));
            Assert.Equal("AB12 - Text", BaseViewModel.FormatOsrp("AB 12-Text"));

            // SplitOsrp cuts at the dash into a trimmed code without its prefix and a trimmed
            // text; without a dash both outputs are empty.
            BaseViewModel.SplitOsrp("OSRP: AB 12 - Text", out var osrp, out var text);
            Assert.Equal("AB 12", osrp);
            Assert.Equal("Text", text);
            BaseViewModel.SplitOsrp("no dash", out osrp, out text);
            Assert.Equal("", osrp + text);
        }

        [Fact]
        public void LoginGivesATicketForAGoodPairOnly()
        {
            var good = new LoginBll().Login("ann.carter", "Spring2026", "2", "F3.0", "en", "").Result;
            // ErrorCode 1 means the pair was accepted and 0 means it was refused.
            Assert.Equal(1, good.ErrorCode);
            Assert.NotEmpty(good.Ticket);
            Assert.Equal(new[] { "202612", "202611", "202610" }, good.AvailablePeriods);

            var bad = new LoginBll().Login("ann.carter", "nope", "2", "F3.0", "en", "").Result;
            Assert.Equal(0, bad.ErrorCode);
        }

        [Fact]
        public void ReportRowsComeSortedByLevelThenName()
        {
            var token = new LoginBll().Login("ann.carter", "Spring2026", "2", "F3.0", "en", "").Result;
            // ChosenPeriod is the yyyyMM period as an integer.
            token.ChosenPeriod = 202612;
            var rows = new Rep1OsrpBll().GetTheData(token).Result;
            Assert.Equal(new[] { "Grace Lee", "Marcus Bell", "Henry Diaz", "Ava Foster" }, rows.Select(r => r.FName1));
            // The rows are ordered by DownLevel first and by name within a level.
            Assert.Equal(new[] { 1, 1, 2, 4 }, rows.Select(r => r.DownLevel));
        }
    }
}
