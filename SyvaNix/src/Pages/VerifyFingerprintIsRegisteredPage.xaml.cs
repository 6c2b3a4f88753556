/*
 * Asks the user to scan a fingerprint through a platform service obtained from DependencyService;
 * a successful scan opens TieFingerprintToCredentials, and any other outcome shows an alert and
 * leaves this page.
 */
using SyvaNix.Interfaces;
using SyvaNix.ViewModels;
using Microsoft.AppCenter.Analytics;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifyFingerprintIsRegisteredPage : ContentPage
    {
        public VerifyFingerprintIsRegisteredPage()
        {
            InitializeComponent();
            BindingContext = new VerifyFingerprintRegisteredViewModel();

            // The event is sent only when the user's setting allows usage statistics.
            if (Helpers.Settings.SendUsageStatistics)
            {
                Analytics.TrackEvent("Verify credentials");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private async void StartText_Clicked(object sender, EventArgs e)
        {
            var authResult = await DependencyService.Get<IFingerprintScannerInterface>().Authenticate(ResourceFiles.Strings.ScanYourFingerprint, ResourceFiles.Strings.Cancel, ResourceFiles.Strings.FallbackText);
            // Authenticate returns an int, so the plugin's status enum is cast for comparison;
            // cancellation or any non-success status takes the else branch.
            if (authResult == (int)Plugin.Fingerprint.Abstractions.FingerprintAuthenticationResultStatus.Succeeded)
            {
                await Navigation.PushAsync(new TieFingerprintToCredentials());
            }
            else
            {
                await DisplayAlert(ResourceFiles.Strings.ScanNotDetected, ResourceFiles.Strings.FingerNotScannedProperly, ResourceFiles.Strings.Ok);
                // Runs after the alert is dismissed.
                await Navigation.PopAsync();
            }
        }
    }
}
