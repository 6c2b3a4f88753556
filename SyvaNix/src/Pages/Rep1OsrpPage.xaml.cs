/*
 * Loads the OSRP report rows once through Rep1OsrpBll, wraps them in Rep1OsrpViewModel and shows
 * them in the list lv, narrowed first by a level kept in the token's first report setting and then
 * by search text. The toolbar handlers change that level, or flip the token's compression flag and
 * fetch again, and update their toolbar items by position. Tapping a row fetches customer details
 * and opens a details page. Any reply containing NoDataMsg is treated as an expired session and
 * sends the user back to the root page. The token's settings are saved whenever the page
 * disappears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using SyvaNix.ViewModels;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Rep1OsrpPage
    {
        /// <summary>
        /// The token is shared state: Level and Compress are written through it here and saved in
        /// OnDisappearing.
        /// </summary>
        private readonly RenveVoTokenModel _token;
        private Rep1OsrpViewModel _vm;
        /// <summary>
        /// Stops OnAppearing from reloading when the user comes back from the help or details page,
        /// so the list and filters stay as they were.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Reads and writes the first report setting directly, so ReportSettings needs at least one
        /// entry; 200 means no level filter.
        /// </summary>
        private int Level
        {
            get { return _token.ReportSettings[0].RepLevel; }
            set { _token.ReportSettings[0].RepLevel = value; }
        }

        public Rep1OsrpPage(RenveVoTokenModel token)
        {
            InitializeComponent();
            _token = token;
            _initialized = false;
            // Each new page starts unfiltered, whatever level was saved before.
            Level = 200;

            if (Settings.SendUsageStatistics)
            {
                // Track an event.
                Analytics.TrackEvent("Report - OSRP", new Dictionary<string, string>
                {
                    { "Pin", token.Pin.ToString() }
                });
            }
            // The order matters: OnTappedLevel and OnTappedCompression update ToolbarItems[0] and
            // [1] by index.
            ToolbarItems.Add(new ToolbarItem($"{Strings.LevelShort}", "", OnTappedLevel, ToolbarItemOrder.Default, 0));
            ToolbarItems.Add(new ToolbarItem($"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}", "", OnTappedCompression, ToolbarItemOrder.Default, 0));
            ToolbarItems.Add(new ToolbarItem(Strings.Help, "", OnTappedHelp, ToolbarItemOrder.Default, 0));

            if (Device.RuntimePlatform == Device.Android)
            {
                Title = token.ChosenPeriod.ToString();
            }
        }

        private async void OnTappedHelp()
        {
            await Navigation.PushAsync(new HelpPage(Strings.HelpOSRP));
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_initialized)
            {
                return;
            }
            await LoadData();
            _initialized = true;
        }

        private async void OnTappedLevel()
        {
            // UniqueLevels comes from the view model, so nothing can be offered before data has
            // loaded.
            if (_vm == null)
            {
                return;
            }

            var selectedLevel = await DisplayActionSheet(
                Strings.ChooseDesiredLevel,
                Strings.Cancel,
                null,
                _vm.UniqueLevels);
            if (selectedLevel == Strings.Cancel || selectedLevel == null)
            {
                return;
            }
            // Picking "3" sets Level to 3, the label reads LevelShort followed by 3, and only rows
            // whose Level string is "3" are shown; picking All sets 200, drops the number from the
            // label and shows every row.
            Level = selectedLevel == Strings.All ? 200 : int.Parse(selectedLevel);
            ToolbarItems[0].Text = $"{Strings.LevelShort} {(Level == 200 ? "" : Level.ToString())}";
            lv.ItemsSource = Level != 200
                ? _vm.Data.Where(d => d.Level == Level.ToString())
                : _vm.Data;
            // Clearing a non-empty search raises SearchBar_OnTextChanged, which assigns the same
            // level-filtered rows again.
            Search.Text = "";

            _vm?.SetLegends();
        }

        private async void OnTappedCompression()
        {
            _token.Compress = !_token.Compress;
            // With _vm cleared, LoadData fetches again using the new Compress value instead of
            // returning early.
            _vm = null;
            ToolbarItems[1].Text = $"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}";
            await LoadData();

            // _vm is still null here if LoadData found an expired session and went back to the
            // root.
            _vm?.SetLegends();
        }

        private async Task<bool> LoadData()
        {
            if (_vm != null)
            {
                return true;
            }

            // The indicator is dismissed in the finally block, so it also closes when the fetch
            // throws or the session has expired.
            var indicator =
                new RenvevoProgressIndicator(Content as StackLayout, Strings.PleaseWait);
            try
            {
                var bll = new Rep1OsrpBll();
                var d = await bll.GetTheData(_token);
                // A null reply, or a first row whose FName1 contains NoDataMsg, counts as a
                // logged-out session; callers ignore the false result.
                if (d == null || (d.Length > 0 && d[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg)))
                {
                    // The session must have expired.
                    await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                    await Navigation.PopToRootAsync();
                    return false;
                }
                if (d.Length == 0)
                {
                    // An empty result becomes one placeholder row showing NoDataForThisReport, so
                    // the list is not blank.
                    d = new List<Rep1OsrpRowModel> {new Rep1OsrpRowModel() {FName1 = Strings.NoDataForThisReport}}.ToArray();
                }
                _vm = new Rep1OsrpViewModel(_token, d)
                {
                    Title = Strings.Report1Title
                };

                BindingContext = _vm;
                // The current level is applied again, so a reload after toggling compression keeps
                // the chosen level.
                lv.ItemsSource = Level != 200
                    ? _vm.Data.Where(d1 => d1.Level == Level.ToString())
                    : _vm.Data;
            }
            finally
            {
                indicator.Dismiss();
            }
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Level and compression choices are saved every time the page is left, including when
            // opening help or details.
            _token.SaveSettings();
        }

        private async void Lv_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var row = e.Item as Rep1OsrpRowViewModel;
            var bll = new CustomerDetailsBll();
            if (row == null)
            {
                return;
            }

            var details = await bll.GetTheData(_token, row.PinNumber);
            // Null details mean the member could not be shown, so the user stays on this page.
            if (details == null)
            {
                await DisplayAlert(Strings.DataNotAvailable, Strings.MemberMayNotBeVisible, Strings.Ok);
                return;
            }

            if (details.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
            {
                // The session must have expired.
                await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                await Navigation.PopToRootAsync();
                return;
            }
            await Navigation.PushAsync(new CustomerDetailsPage(details, row.Name));
        }

        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_vm == null)
            {
                return;
            }

            // The search always starts from the level-filtered rows, so the two filters combine.
            var rows = Level != 200
                ? _vm.Data.Where(d => d.Level == Level.ToString())
                : _vm.Data;
            var searchText = e?.NewTextValue?.Trim().ToLower();
            if (string.IsNullOrWhiteSpace(searchText))
            {
                lv.ItemsSource = rows;
                return;
            }

            var newRows = new List<Rep1OsrpRowViewModel>();
            // A row matches when Name, Sponsor, LegOwner or Osrp contains the text, ignoring case;
            // the else-if chain adds each row at most once.
            foreach (var r in rows)
            {
                if (!string.IsNullOrWhiteSpace(r.Name) && r.Name.ToLower().Contains(searchText))
                {
                    newRows.Add(r);
                }
                else if (!string.IsNullOrWhiteSpace(r.Sponsor) && r.Sponsor.ToLower().Contains(searchText))
                {
                    newRows.Add(r);
                }
                else if (!string.IsNullOrWhiteSpace(r.LegOwner) && r.LegOwner.ToLower().Contains(searchText))
                {
                    newRows.Add(r);
                }
                else if (!string.IsNullOrWhiteSpace(r.Osrp) && r.Osrp.ToLower().Contains(searchText))
                {
                    newRows.Add(r);
                }
            }

            // The matches are recolored from the top, so the 1st, 3rd and 5th get EvenRowColor and
            // the rest get OddRowColor.
            var i = 0;
            foreach (var r in newRows)
            {
                r.BackColor = i++ % 2 == 0 ? BaseViewModel.EvenRowColor : BaseViewModel.OddRowColor;
            }
            lv.ItemsSource = newRows;
        }
    }
}
