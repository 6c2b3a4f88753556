/*
 * Shows the new-partner report rows for one page section, with a level filter, a compression
 * toggle, a text search and a tap-through to member details. On the first appearance, LoadData
 * fetches rows for the token, keeps those of the requested section and binds them through a view
 * model. The level filter and the search both rebuild the list source from the view model's Data,
 * and the search stays inside the current level. Toggling compression drops the view model to
 * force a refetch. Level and compression live on the token, which is saved when the page
 * disappears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using SyvaNix.ViewModels;
using Microsoft.AppCenter.Analytics;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Rep2NewPartnerPage : ContentPage
    {
        private readonly RenveVoTokenModel _token;
        private int Level
        {
            // Level is stored in the token's second report-settings entry, so _token.SaveSettings
            // persists it; 200 is the all-levels value that every filter below checks.
            get { return _token.ReportSettings[1].RepLevel; }
            set { _token.ReportSettings[1].RepLevel = value; }
        }
        /// <summary>
        /// Null means no data is loaded: LoadData fetches only while it is null, and the handlers
        /// do nothing until it is set.
        /// </summary>
        private Rep2NewPartnerViewModel _vm;
        private readonly string _page;
        /// <summary>
        /// Set after the first load so that returning from a pushed details page does not fetch
        /// again.
        /// </summary>
        private bool _initialized;

        public Rep2NewPartnerPage(RenveVoTokenModel token, string page)
        {
            InitializeComponent();
            _token = token;
            _page = page;
            _initialized = false;
            Level = 200;  // Show all levels

            if (Settings.SendUsageStatistics)
                Analytics.TrackEvent("Report - New Partners", new Dictionary<string, string> { { "Pin", token.Pin.ToString() } });

            // The level item is added first and the compression item second; the handlers update
            // captions through ToolbarItems[0] and [1], so this order must hold.
            ToolbarItems.Add(new ToolbarItem(string.Format("{0}", Strings.LevelShort), "",
                OnTappedLevel, ToolbarItemOrder.Default, 0));
            ToolbarItems.Add(new ToolbarItem(string.Format("{0}", _token.Compress ? Strings.Compressed : Strings.Uncompressed), "",
                OnTappedCompression, ToolbarItemOrder.Default, 0));

            if (Device.RuntimePlatform == Device.Android)
            {
                Title = token.ChosenPeriod.ToString();
            }
        }

        private async void OnTappedLevel()
        {
            if(_vm == null) return;

            // The choices come from the loaded levels, and dismissing the sheet yields Cancel or
            // null.
            var lvl =
                await DisplayActionSheet(Strings.ChooseDesiredLevel,
                    Strings.Cancel, null, _vm.UniqueLevels);
            if(lvl == Strings.Cancel || lvl == null) return;

            // The All entry maps back to 200; any other choice is parsed as a level number.
            Level = lvl == Strings.All ? 200 : int.Parse(lvl);

            // Choosing level 3 gives the caption "LevelShort 3", while choosing all gives the
            // short label with nothing after it.
            ToolbarItems[0].Text = $"{Strings.LevelShort} {(Level == 200? "" : Level.ToString())}";

            // Row levels are strings, so the filter compares them with Level.ToString().
            lv.ItemsSource = Level != 200
                ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList()
                : _vm.Data;

            // If the search bar held text, clearing it raises TextChanged, which rebuilds the same
            // level-filtered list.
            Search.Text = "";
            _vm?.SetLegends();
        }

        private async void OnTappedCompression()
        {
            _token.Compress = !_token.Compress;
            // Clearing the view model makes LoadData refetch with the new Compress value instead
            // of returning early.
            _vm = null;
            ToolbarItems[1].Text = $"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}";
            await LoadData();
            _vm?.SetLegends();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The level resets to "all" on the first appearance only; a return from member details
            // keeps it with the loaded data and the toolbar caption.
            if (!_initialized)
                Level = 200;

            if (_initialized)
            {
                return;
            }

            await LoadData();

            _initialized = true;
        }

        private async Task<bool> LoadData()
        {
            if (_vm != null)
            {
                return true;
            }

            // The indicator is attached to the page content cast to StackLayout and is dismissed
            // in the finally block even if the fetch throws.
            var ai = new RenvevoProgressIndicator(Content as StackLayout, Strings.PleaseWait);

            try
            {
                var newPartnerModel = new Rep2NewPartnerBll();
                var data = await newPartnerModel.GetTheData(_token);

                // A null result, or a first row whose lowercased FName1 contains NoDataMsg, counts
                // as an expired session; the method returns false and leaves _vm null.
                if (data == null || (data.Length > 0 && data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg)))
                {
                    await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                    await Navigation.PopToRootAsync();
                    return false;
                }

                // An empty result becomes one placeholder row, which the section filter below
                // keeps whatever its PageSection.
                if (data.Length == 0)
                {
                    data = new List<Rep2NewPartnerRowModel>
                    {
                        new Rep2NewPartnerRowModel { FName1 = Strings.NoDataForThisReport }
                    }.ToArray();
                }

                // Only rows whose PageSection equals _page are kept; a page value of "A" gets the
                // 2a title, and any other value gets the 2b title.
                _vm = new Rep2NewPartnerViewModel(_token, data.Where(d => d.PageSection == _page || d.FName1 == Strings.NoDataForThisReport))
                {
                    Title = _page == "A" ? Strings.Report2aTitle : Strings.Report2bTitle
                };

                BindingContext = _vm;

                // Reapplies the stored level, so a level chosen before a compression toggle still
                // filters the reloaded rows.
                lv.ItemsSource = Level != 200
                    ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList()
                    : _vm.Data;
            }
            finally
            {
                ai.Dismiss();
            }

            return true;
        }

        async void LvOnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if(!(e.Item is Rep2NewPartnerRowViewModel data)) return;

            var customerDetails = new CustomerDetailsBll();
            // The tapped row's PinNumber is parsed to an int to request that member's details.
            var details = await customerDetails.GetTheData(_token, int.Parse(data.PinNumber));

            // A null result is reported as data not available, while a NoDataMsg name below is
            // handled as a logout.
            if (details == null)
            {
                await DisplayAlert(Strings.DataNotAvailable, Strings.MemberMayNotBeVisible, Strings.Ok);
                return;
            }
            if (details.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
            {
                await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                await Navigation.PopToRootAsync();
                return;
            }

            await Navigation.PushAsync(new CustomerDetailsPage(details, data.Name));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Persists the token settings, including the current Level and Compress values.
            _token.SaveSettings();
        }

        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Search runs inside the current level filter; text entered before a load completes has
            // nothing to filter.
            if(_vm == null) return;
            var data = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()) : _vm.Data;

            // Input "  Smi " becomes "smi", so matching ignores case and surrounding spaces.
            string lcSearch = e.NewTextValue.Trim().ToLower();
            if (string.IsNullOrWhiteSpace(lcSearch))
            {
                lv.ItemsSource = data.ToList();
                return;
            }

            var result = new List<Rep2NewPartnerRowViewModel>();

            foreach (var r in data)
            {
                // The else-if chain adds a row once, on the first of Name, Sponsor, LegOwner,
                // PinNumber, Phone or EntryDate that contains the text.
                if (!string.IsNullOrWhiteSpace(r.Name) && r.Name.ToLower().Contains(lcSearch))
                    result.Add(r);
                else if (!string.IsNullOrWhiteSpace(r.Sponsor) && r.Sponsor.ToLower().Contains(lcSearch))
                    result.Add(r);
                else if (!string.IsNullOrWhiteSpace(r.LegOwner) && r.LegOwner.ToLower().Contains(lcSearch))
                    result.Add(r);
                else if (!string.IsNullOrWhiteSpace(r.PinNumber) && r.PinNumber.ToLower().Contains(lcSearch))
                    result.Add(r);
                else if (!string.IsNullOrWhiteSpace(r.Phone) && r.Phone.ToLower().Contains(lcSearch))
                    result.Add(r);
                else if (!string.IsNullOrWhiteSpace(r.EntryDate) && r.EntryDate.ToLower().Contains(lcSearch))
                    result.Add(r);
            }

            // Stripes are recomputed in result order, so the first match takes the even color and
            // the colors alternate down the filtered list.
            var rowNum = 0;
            foreach (var row in result)
            {
                row.BackColor = (rowNum++ % 2 == 0) ? BaseViewModel.EvenRowColor : BaseViewModel.OddRowColor;
            }

            lv.ItemsSource = result;
        }
    }
}
