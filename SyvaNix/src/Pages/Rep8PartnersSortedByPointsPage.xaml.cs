/*
 * A Xamarin.Forms page that fetches report rows for a token and sorts them by Qgv, highest first.
 * It shows them in a list that can be narrowed by level and by search text. The token is shared
 * state: its Compress flag and the level kept in ReportSettings[7] shape what is fetched and
 * shown, and SaveSettings stores them when the page disappears. LoadData builds the view model
 * only while _vm is null, so toggling compression clears _vm first to force a new fetch. Tapping a
 * row fetches customer details and opens a details page, and a no-data marker in either fetch is
 * shown as a logout that returns to the root page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public partial class Rep8PartnersSortedByPointsPage
    {
        private readonly RenveVoTokenModel _token;
        /// <summary>
        /// The level lives in the token's report settings, not in a field, so it is saved with the
        /// token; 200 means no level filter and is what the All choice maps to.
        /// </summary>
        private int Level
        {
            get => _token.ReportSettings[7].RepLevel;
            set => _token.ReportSettings[7].RepLevel = value;
        }
        private Rep8PartnersSortedByPointsViewModel _vm;
        private bool _initialized;
        public Rep8PartnersSortedByPointsPage(RenveVoTokenModel token)
        {
            InitializeComponent();
            _token = token;
            _initialized = false;
            Level = 200;
            if (Settings.SendUsageStatistics)
            {
                Analytics.TrackEvent("Report - Partners By Points",
                    new Dictionary<string, string> {{"Pin", token.Pin.ToString()}});
            }
            ToolbarItems.Add(new ToolbarItem($"{Strings.LevelShort}", "", OnTappedLevel, ToolbarItemOrder.Default));
            // The toolbar order matters: the handlers update the level item as ToolbarItems[0] and
            // the compression item as ToolbarItems[1].
            ToolbarItems.Add(new ToolbarItem($"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}", "", OnTappedCompression, 
                ToolbarItemOrder.Default));
            ToolbarItems.Add(new ToolbarItem(Strings.Help, "", OnTappedHelp, ToolbarItemOrder.Default));

            if (Device.RuntimePlatform == "Android")
            {
                this.Title = token.ChosenPeriod.ToString();
            }
        }
        private async void OnTappedCompression()
        {
            _token.Compress = !_token.Compress;
            // Without clearing _vm, LoadData would return early and the list would keep the data
            // fetched with the old Compress value.
            _vm = null;
            ToolbarItems[1].Text = $"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}";
            await LoadData();
            // _vm can still be null here if LoadData popped to the root page after a no-data
            // reply.
            _vm?.SetLegends();
        }
        private async void OnTappedHelp()
        {
            await Navigation.PushAsync(new HelpPage(Strings.HelpPartnersSortedByPoints));
        }

        private async void OnTappedLevel()
        {
            // The level choices come from the loaded view model, so a tap before the data arrives
            // does nothing.
            if (_vm == null)
                return;
            var level = await DisplayActionSheet(Strings.ChooseDesiredLevel, Strings.Cancel, null, _vm.UniqueLevels);
            if (level == Strings.Cancel || level == null)
                return;
            // For example, choosing "3" sets Level to 3 and the toolbar shows the short label
            // followed by 3; choosing All sets 200 and the label shows no number.
            Level = level == Strings.All ? 200 : int.Parse(level);
            ToolbarItems[0].Text = $"{Strings.LevelShort} {(Level == 200 ? "" : Level.ToString())}";
            // Row levels are strings, so the filter compares them with Level.ToString(); the
            // search text is then cleared so the whole level is listed.
            lv.ItemsSource = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList() : _vm.Data;
            Search.Text = "";
            _vm?.SetLegends();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Level is reset and the list loaded on the first appearance only; a return keeps the
            // chosen level with the list and toolbar that show it.
            if (!_initialized)
                Level = 200;
            if (_initialized)
                return;
            await LoadData();
            _initialized = true;
        }

        private async System.Threading.Tasks.Task<bool> LoadData()
        {
            if (_vm != null)
                return true;
            //Show wait message
            var waitOn = new RenvevoProgressIndicator((Content as StackLayout), Strings.PleaseWait);
            try
            {
                var models = (await new Rep8PartnersSortedByPointsBll().GetTheData(_token))
                    .OrderByDescending(d => d.Qgv)
                    .ToArray();
                // A first row whose lowercased Fname1 contains the token's no-data message is
                // treated as an ended session.
                if (models == null || (models.Length > 0 && models[0].Fname1.ToLower().Contains(RenveVoTokenModel.NoDataMsg)))
                {
                    await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                    await Navigation.PopToRootAsync();
                    return false;
                }
                // An empty result becomes one placeholder row so the list shows a message instead
                // of staying blank.
                if (models.Length == 0)
                {
                    models = new List<Rep8PartnersSortedByPointsRowModel>
                        {new Rep8PartnersSortedByPointsRowModel {Fname1 = Strings.NoDataForThisReport}}.ToArray();
                }
                _vm = new Rep8PartnersSortedByPointsViewModel(_token, models);
                BindingContext = _vm;
                // The level already stored in the token is applied to the fresh data.
                lv.ItemsSource = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList() : _vm.Data;
                // Removing before adding keeps one handler attached when LoadData runs again after
                // a compression toggle.
                lv.ItemTapped -= LvOnItemTapped;
                lv.ItemTapped += LvOnItemTapped;
                _vm.Title = Strings.Report8Title;
            }
            finally
            {
                // The wait indicator is dismissed whether the fetch succeeds, throws or leads to
                // navigation.
                waitOn.Dismiss();
            }
            return true;
        }

        private async void LvOnItemTapped(object sender, ItemTappedEventArgs itemTappedEventArgs)
        {
            var selectedRow = itemTappedEventArgs.Item as Rep8PartnersSortedByPointsRowViewModel;
            var detailsBll = new CustomerDetailsBll();
            if (selectedRow == null) return;

            // The row's Pin string is parsed to the integer the details fetch expects.
            var detailsModel = await detailsBll.GetTheData(_token, int.Parse(selectedRow.Pin));
            if (detailsModel == null)
            {
                await DisplayAlert(Strings.DataNotAvailable, Strings.MemberMayNotBeVisible, Strings.Ok);
                return;
            }
            if (detailsModel.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
            {
                await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                await Navigation.PopToRootAsync();
                return;
            }
            await Navigation.PushAsync(new CustomerDetailsPage(detailsModel, selectedRow.Name));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _token.SaveSettings();
        }

        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_vm == null)
                return;
            // The search works only inside the current level filter.
            var rows = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()) : _vm.Data;
            var find = e.NewTextValue.Trim().ToLower();
            if (string.IsNullOrWhiteSpace(find))
            {
                lv.ItemsSource = rows.ToList();
                return;
            }
            var foundRows = new List<Rep8PartnersSortedByPointsRowViewModel>();
            foreach (var row in rows)
            {
                // A row matches when its name, sponsor, MTD rank or phone contains the trimmed,
                // lowercased text; continue stops at the first match so each row is added once.
                if (!string.IsNullOrWhiteSpace(row.Name) && row.Name.ToLower().Contains(find))
                {
                    foundRows.Add(row);
                    continue;
                }
                if (!string.IsNullOrWhiteSpace(row.Sponsor) && row.Sponsor.ToLower().Contains(find))
                {
                    foundRows.Add(row);
                    continue;
                }
                if (!string.IsNullOrWhiteSpace(row.MtdRank) && row.MtdRank.ToLower().Contains(find))
                {
                    foundRows.Add(row);
                    continue;
                }
                if (!string.IsNullOrWhiteSpace(row.Phone) && row.Phone.ToLower().Contains(find))
                {
                    foundRows.Add(row);
                    continue;
                }
            }
            var index = 0;
            // Reset background color after search
            foreach (var row in foundRows)
            {
                // Matches are striped by their position in the result, so the first match gets the
                // even color and the second the odd one, whatever their places in the full list.
                row.BackColor = index++ % 2 == 0 ? BaseViewModel.EvenRowColor : BaseViewModel.OddRowColor;
            }
            lv.ItemsSource = foundRows;
        }
    }
}
