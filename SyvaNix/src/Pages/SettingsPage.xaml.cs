/*
 * Settings screen that loads stored preferences into a fresh view model each time it appears and
 * writes them back when it disappears, so leaving the page by any route saves the switches. The
 * constructor records an analytics event only when usage statistics are already enabled.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyvaNix.ViewModels;
using Microsoft.AppCenter.Analytics;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            InitializeComponent();

            // Reads the stored value at construction, so switching tracking off on this page
            // cannot suppress this event.
            if (Helpers.Settings.SendUsageStatistics)
            {
                Analytics.TrackEvent("Settings Page");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Built anew on each appearance, so the switches always start from the stored
            // settings.
            SettingsPageViewModel vm = new SettingsPageViewModel
            {
                AllowUsageTracking = Helpers.Settings.SendUsageStatistics,
                UseFingerprintScanner =
                    Helpers.Settings.UseFingerprintScanner,
                UseMaps = Helpers.Settings.UseMapsWhenAvailable
            };

            // Index 1 is the security section, removed on the first appearance only, so the
            // fingerprint switch is not shown; the personal and mapping sections stay.
            if (tbl.Root.Count == 3)
                tbl.Root.RemoveAt(1);

            BindingContext = vm;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Relies on OnAppearing having set this view model as the binding context.
            SettingsPageViewModel vm = BindingContext as SettingsPageViewModel;
            Helpers.Settings.SendUsageStatistics = vm.AllowUsageTracking;
            Helpers.Settings.UseFingerprintScanner = vm.UseFingerprintScanner;
            Helpers.Settings.UseMapsWhenAvailable = vm.UseMaps;
        }

        async void DoneButton_OnClicked(object sender, EventArgs e)
        {
            // Popping the page raises OnDisappearing, which is where the values are saved.
            await Navigation.PopAsync();
        }
    }
}
