/*
 * Shows the token's available periods as a list, building the view model once on first appearance,
 * and on a tap stores the chosen period on the token and opens the main menu with that same token.
 */
using System;
using System.Collections.Generic;
using SyvaNix.Models;
using SyvaNix.ViewModels;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PeriodsPage : ContentPage
    {
        /// <summary>
        /// The same instance is handed to MainMenuPage, so ChosenPeriod set here is what the next
        /// page sees.
        /// </summary>
        private readonly RenveVoTokenModel _token;
        private PeriodViewModel _vm;

        public PeriodsPage(RenveVoTokenModel token)
        {
            // Intialize Page
            InitializeComponent();
            _token = token;

            // Track event
            if (Helpers.Settings.SendUsageStatistics)
            {
                Analytics.TrackEvent("Periods", new Dictionary<string, string>
                {
                    {"Pin", token.Pin.ToString()}
                });
            }
        }

        // Load periods after page is shown
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Check if already loaded
            if (_vm != null)
                return;

            // OnAppearing runs again when navigating back to this page, so the null check above
            // keeps the list from being rebuilt.
            _vm = new PeriodViewModel(_token.AvailablePeriods);
            BindingContext = _vm;
            myListView.ItemsSource = _vm.Months;
        }

        private async void MyListView_OnItemTappedPeriodChosen(object sender, ItemTappedEventArgs e)
        {
            // A tapped item of any other type still navigates, leaving ChosenPeriod as it was.
            if (e.Item is MonthGroupClass item)
            {
                _token.ChosenPeriod = Convert.ToInt32(item.Period);
            }

            await Navigation.PushAsync(new MainMenuPage(_token));
        }
    }
}
