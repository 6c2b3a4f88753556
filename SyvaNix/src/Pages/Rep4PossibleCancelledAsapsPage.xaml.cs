/*
 * Shows one section of the possible cancelled ASAP report as a list that can be narrowed by level
 * and by a search box, and opens customer details when a row is tapped. The first appearance runs
 * LoadData, which fetches rows through Rep4CancelledAsapsBll, keeps those whose PageSection
 * matches the page argument, and binds them through a view model. The level choice and the
 * compression flag live on the token, so the level menu, the search handler and LoadData all
 * filter by the same stored value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SyvaNix.Bll;
using SyvaNix.Models;
using Xamarin.Forms;

using System.Collections.Generic;
using SyvaNix.Helpers;
using SyvaNix.ResourceFiles;
using SyvaNix.ViewModels;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages
{
    // ReSharper disable once RedundantExtendsListEntry
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Rep4PossibleCancelledAsapsPage : ContentPage
    {
        /// <summary>
        /// Shared with the caller; Level and Compress are written into it, and SaveSettings
        /// persists them when the page disappears.
        /// </summary>
        readonly RenveVoTokenModel _token;
        /// <summary>
        /// Null until LoadData succeeds; the handlers return early while it is null, and setting it
        /// back to null makes LoadData fetch again.
        /// </summary>
        Rep4PossibleCancelledAsapViewModel _vm;
        readonly string _page;
        bool _initialized;

        /// <summary>
        /// Stored in the fourth report setting; 200 means no level filter, so every row is shown.
        /// </summary>
        private int Level
        {
            get => _token.ReportSettings[3].RepLevel;
            set => _token.ReportSettings[3].RepLevel = value;
        }

        public Rep4PossibleCancelledAsapsPage(RenveVoTokenModel token, string page)
        {
            InitializeComponent();
            _token = token;
            _page = page;
            _initialized = false;

            Level = 200;

            if (Helpers.Settings.SendUsageStatistics)
            {
                Analytics.TrackEvent("Report - Possible Canceled ASAPs", new Dictionary<string, string>
                {
                    {"Pin", token.Pin.ToString()}
                });
            }

            ToolbarItems.Add(new ToolbarItem($"{Strings.LevelShort}", "", OnTappedLevel));
            ToolbarItems.Add(new ToolbarItem($"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}", "", OnTappedCompression));

            if (Device.RuntimePlatform == Device.Android)
            {
                Title = token.ChosenPeriod.ToString();
            }
        }

        private async void OnTappedLevel()
        {
            if (_vm == null) return;
            var desiredLevel = await DisplayActionSheet(Strings.ChooseDesiredLevel, Strings.Cancel, null, _vm.UniqueLevels);
            if (desiredLevel == Strings.Cancel || desiredLevel == null) return;
            // The All entry maps to 200; any other entry is parsed as an integer, so "3" gives 3
            // and keeps only rows whose Level text is "3".
            Level = desiredLevel == Strings.All ? 200 : int.Parse(desiredLevel);
            ((ToolbarItem)ToolbarItems[0]).Text = $"{Strings.LevelShort} {(Level == 200 ? "" : Level.ToString())}";

            lv.ItemsSource = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList() : _vm.Data;
            // Cleared because the list now shows the whole level subset rather than an earlier
            // search result.
            Search.Text = "";

            _vm?.SetLegends();
        }

        private async void OnTappedCompression()
        {
            _token.Compress = !_token.Compress;
            // Dropping the view model stops LoadData from returning at its first check, so the
            // report is fetched again with the new compression setting while the current level
            // filter is kept.
            _vm = null;

            ((ToolbarItem)ToolbarItems[1]).Text = $"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}";
            await LoadData();

            _vm?.SetLegends();
        }


        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The stored level goes back to 200 on the first appearance only; a return keeps it
            // with the toolbar text and the list that show it.
            if (!_initialized)
                Level = 200;

            if (_initialized) return;

            await LoadData();
            // Set only after loading, so later appearances, such as returning from customer
            // details, keep the list as it was.
            _initialized = true;
        }

        private async Task<bool> LoadData()
        {
            if (_vm != null) return true;

            // Dismissed in the finally block, so the indicator goes away on success, on the
            // logged-out path and when a call throws.
            var progress = new RenvevoProgressIndicator(Content as StackLayout, Strings.PleaseWait);

            try
            {
                var bll = new Rep4CancelledAsapsBll();
                var data = await bll.GetTheData(_token);

                // && binds tighter than ||, so a null result, or a non-empty result whose first
                // FName1 contains the no-data marker in lower case, counts as an expired login:
                // the page pops to root and reports false.
                if (data == null || data.Length != 0 && data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                {
                    await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                    await Navigation.PopToRootAsync();
                    return false;
                }

                if (data.Length == 0)
                {
                    // An empty result becomes one placeholder row so the list shows a message; the
                    // filter below keeps it whatever its PageSection.
                    data = new List<Rep4CancelledAsapsRowModel>
                    {
                        new Rep4CancelledAsapsRowModel {FName1 = Strings.NoDataForThisReport}
                    }.ToArray();
                }

                _vm = new Rep4PossibleCancelledAsapViewModel(_token, data.Where(d => d.PageSection == _page || d.FName1 == Strings.NoDataForThisReport).ToArray())
                {
                    Title = _page == "A" ? Strings.Report4aTitle : Strings.Report4bTitle,
                };
                BindingContext = _vm;

                lv.ItemsSource = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList() : _vm.Data;

                // Removing before adding keeps exactly one handler when LoadData runs again after
                // a compression change.
                lv.ItemTapped -= LvOnItemTapped;
                lv.ItemTapped += LvOnItemTapped;
            }
            finally
            {
                progress.Dismiss();
            }

            return true;
        }

        private async void LvOnItemTapped(object sender, ItemTappedEventArgs itemTappedEventArgs)
        {
            if (!(itemTappedEventArgs.Item is Rep4PossibleCancelledAsapRowViewModel selection))
                return;
            var bll = new CustomerDetailsBll();
            // The row's PinNumber text is parsed to look up the member.
            var customer = await bll.GetTheData(_token, int.Parse(selection.PinNumber));
            if (customer == null)
            {
                await DisplayAlert(Strings.DataNotAvailable, Strings.MemberMayNotBeVisible, Strings.Ok);
                return;
            }

            if (customer.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
            {
                await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                await Navigation.PopToRootAsync();
                return;
            }

            await Navigation.PushAsync(new CustomerDetailsPage(customer, selection.Name));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _token.SaveSettings();
        }


        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_vm == null) return;
            // Searching starts from the level subset, so a search never brings back rows hidden by
            // the level filter.
            var dataToSearch = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()) : _vm.Data;

            var searchText = e.NewTextValue.Trim().ToLower();
            if (string.IsNullOrWhiteSpace(searchText))
            {
                lv.ItemsSource = dataToSearch.ToList();
                return;
            }

            var filteredData = new List<Rep4PossibleCancelledAsapRowViewModel>();
            foreach (Rep4PossibleCancelledAsapRowViewModel row in dataToSearch)
            {
                // Case-insensitive substring match, tried field by field in this order; the else
                // chain adds a row at most once even when several fields match.
                if (!string.IsNullOrWhiteSpace(row.Name) && row.Name.ToLower().Contains(searchText))
                    filteredData.Add(row);
                else if (!string.IsNullOrWhiteSpace(row.Sponsor) && row.Sponsor.ToLower().Contains(searchText))
                    filteredData.Add(row);
                else if (!string.IsNullOrWhiteSpace(row.LegOwner) && row.LegOwner.ToLower().Contains(searchText))
                    filteredData.Add(row);
                else
                {
                    if (!string.IsNullOrWhiteSpace(row.PinNumber) && row.PinNumber.ToLower().Contains(searchText))
                        filteredData.Add(row);
                    else if (!string.IsNullOrWhiteSpace(row.Phone) && row.Phone.ToLower().Contains(searchText))
                        filteredData.Add(row);
                    else if (!string.IsNullOrWhiteSpace(row.LastOrderDate) && row.LastOrderDate.ToLower().Contains(searchText))
                        filteredData.Add(row);
                }
            }

            // Rows are recoloured by their place in the filtered list, so three matches get the
            // even, odd and even colours and the stripes keep alternating.
            var ctBackgroundColor = 0;
            foreach (var item in filteredData) item.BackColor = ctBackgroundColor++ % 2 == 0 ? BaseViewModel.EvenRowColor : BaseViewModel.OddRowColor;
            lv.ItemsSource = filteredData;
        }
    }
}
