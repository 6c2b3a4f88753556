/*
 * Shows a partner report: rows are loaded once through a Bll call, filtered into one of three
 * views chosen by the page string, and bound to the list. A toolbar item picks a level from the
 * view model's levels, kept on the token's report setting at index 5, where 200 means no level
 * filter. The search bar narrows the level-filtered rows by name, sponsor or Pv. Tapping a row
 * fetches customer details and pushes a details page. A response carrying the token's no-data
 * message sends the user back to the root page.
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
using Device = Xamarin.Forms.Device;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Rep6NewPartnersPage : ContentPage
    {
        private readonly RenveVoTokenModel _token;
        private Rep6NewPartnerViewModel _vm;
        private readonly string _page;
        private bool _initialized;

        /// <summary>
        /// The level lives on the token's sixth report setting rather than on the page, so every
        /// read and write goes through the shared token.
        /// </summary>
        private int Level
        {
            get
            {
                return _token.ReportSettings[5].RepLevel;
            }
            set
            {
                _token.ReportSettings[5].RepLevel = value;
            }
        }

        public Rep6NewPartnersPage(RenveVoTokenModel token, string page)
        {
            InitializeComponent();

            _token = token;
            _page = page;
            _initialized = false;
            Level = 200;

            if (Settings.SendUsageStatistics)
            {
                const string evt = "Report - New Partners";
                var metrics = new Dictionary<string, string>
                {
                    { "Pin", token.Pin.ToString() }
                };
                Analytics.TrackEvent(evt, metrics);
            }


            ToolbarItems.Add(new ToolbarItem(string.Format("{0}",Strings.LevelShort), "", OnTappedLevel));

            if (Device.RuntimePlatform == Device.Android)
            {
                Title = token.ChosenPeriod.ToString();
            }
        }

        private async void OnTappedLevel()
        {
            if (_vm == null)
            {
                return;
            }

            // The choices come from the view model's unique levels; dismissing the sheet can
            // return null, which is handled like Cancel.
            var res = await DisplayActionSheet(Strings.ChooseDesiredLevel, Strings.Cancel, null,_vm.UniqueLevels);
            
            if (res == Strings.Cancel || res == null)
            {
                return;
            }

            // The All choice maps to 200, and any other choice is parsed as a number. For example,
            // "3" sets Level to 3, and only rows whose Level string equals "3" are shown.
            Level = res == Strings.All ? 200 : int.Parse(res);
            
            // For all levels the label shows only the short level text; otherwise the chosen
            // number is appended.
            ToolbarItems[0].Text = String.Format("{0} {1}",Strings.LevelShort,Level == 200 ? "" : Level.ToString());

            lv.ItemsSource = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList() : _vm.Data;
            // Clearing the search means the new level filter is not combined with an earlier
            // search term.
            Search.Text = "";

            _vm?.SetLegends();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The level resets on the first appearance only; a return from a details page keeps it
            // with the loaded data.
            if (!_initialized)
                Level = 200;

            if (_initialized)
            {
                return;
            }

            // The return value is not used; on a logged-out response LoadData has already
            // navigated away.
            await LoadData();

            _initialized = true;
        }

        private async Task<bool> LoadData()
        {
            // A view model that already exists means the data was loaded, so nothing is fetched
            // again.
            if (_vm != null)
            {
                return true;
            }

            // The indicator is dismissed in the finally block, so it also disappears when loading
            // throws.
            var ai = new RenvevoProgressIndicator(Content as StackLayout, Strings.PleaseWait);

            try
            {
                var bll = new Rep6NewPartnersBll();
                var all = await bll.GetTheData(_token);

                // The length check comes before reading the first row, so an empty array is not
                // indexed. A null result, or a first row carrying the no-data message, is treated
                // as an ended session.
                if (all == null || (all.Length != 0 && all[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg)))
                {
                    await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                    await Navigation.PopToRootAsync();
                    return false;
                }

                // An empty result becomes one placeholder row so the list shows a message, and
                // each page filter below keeps that row through its FName1 check.
                if (all.Length == 0)
                {
                    all = new List<Rep6NewPartnersRowModel>
                    {
                        new Rep6NewPartnersRowModel {FName1 = Strings.NoDataForThisReport}
                    }.ToArray();
                }

                // Page A keeps rows with Ip of 40 or more, B keeps those below 40, and C keeps
                // rows that are not IsAsap. An Ip of exactly 40 appears on A only. Any other page
                // value leaves the view model null, so nothing is bound.
                if (_page == "A")
                {
                    _vm = new Rep6NewPartnerViewModel(_token, all.Where(d => d.Ip >= 40 || d.FName1 == Strings.NoDataForThisReport).ToArray()) { Title = Strings.Report6aTitle };
                }

                if (_page == "B")
                {
                    _vm = new Rep6NewPartnerViewModel(_token, all.Where(d => d.Ip < 40 || d.FName1 == Strings.NoDataForThisReport).ToArray()) { Title = Strings.Report6bTitle };
                }

                if (_page == "C")
                {
                    _vm = new Rep6NewPartnerViewModel(_token, all.Where(d => !d.IsAsap || d.FName1 == Strings.NoDataForThisReport).ToArray()) { Title = Strings.Report6cTitle };
                }

                if (_vm != null)
                {
                    // This applies the level already held on the token to the first list shown.
                    lv.ItemsSource = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList() : _vm.Data;
                    BindingContext = _vm;
                }
            }
            finally
            {
                ai.Dismiss();
            }

            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _token.SaveSettings();
        }

        async void Lv_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var row = e.Item as Rep6NewPartnerRowViewModel;
            var bll = new CustomerDetailsBll();

            if (row == null)
            {
                return;
            }

            // The row's Pin is parsed as an integer for the details request, and a null answer is
            // reported as a member that may not be visible.
            var d = await bll.GetTheData(_token, int.Parse(row.Pin));

            if (d == null)
            {
                await DisplayAlert(Strings.DataNotAvailable, Strings.MemberMayNotBeVisible, Strings.Ok);
                return;
            }

            if (d.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
            {
                await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
                await Navigation.PopToRootAsync();
                return;
            }

            await Navigation.PushAsync(new CustomerDetailsPage(d, row.Name));
        }

        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_vm == null)
            {
                return;
            }
            // Searching works on the level-filtered rows, so both filters apply together.
            var all = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()) : _vm.Data;

            // The term is trimmed and lowercased to match the lowercased fields. An empty term
            // shows the whole filtered list.
            var term = (e.NewTextValue ?? "").Trim().ToLower();

            if (string.IsNullOrWhiteSpace(term))
            {
                lv.ItemsSource = all.ToList();
                return;
            }

            var current = new List<Rep6NewPartnerRowViewModel>();

            // Each row is added at most once. The first matching field wins, in the order name,
            // sponsor, Pv.
            foreach (var item in all)
            {
                if (!string.IsNullOrWhiteSpace(item.Name) && item.Name.ToLower().Contains(term))
                {
                    current.Add(item);
                }
                else if (!string.IsNullOrWhiteSpace(item.Sponsor) && item.Sponsor.ToLower().Contains(term))
                {
                    current.Add(item);
                }
                else if (!string.IsNullOrWhiteSpace(item.Pv) && item.Pv.ToLower().Contains(term))
                {
                    current.Add(item);
                }
            }

            // Colors alternate across the matches. They are set on the shared row objects, so they
            // remain when the list is later rebuilt without a search.
            int count = 0;
            foreach (var item in current)
            {
                item.BackColor = count++ % 2 == 0 ? BaseViewModel.EvenRowColor : BaseViewModel.OddRowColor;
            }

            lv.ItemsSource = current;
        }
    }
}
