/*
 * Runs the sign-in screen: the page binds a LoginViewModel that holds the user name and password,
 * sends them with the current culture's two-letter language code to LoginBll, and on success
 * pushes PeriodsPage with the returned token. OnAppearing applies the saved-user-name setting,
 * then checks for a fingerprint reader. If fingerprint use is enabled and a saved user name and
 * password exist, it asks for a scan. A good scan copies the saved credentials into the view model
 * and calls the same sign-in handler. Tapping the setup label either opens the verification page
 * or, after confirmation, turns fingerprint use off and clears the saved credentials.
 */
using Microsoft.AppCenter.Analytics;
using System;
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Interfaces;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using SyvaNix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogonPage : ContentPage {
        /// <summary>
        /// Both handlers read credentials from this view model, so the scan path fills UserName and
        /// Password here before it calls OnPeriodClicked.
        /// </summary>
        private readonly LoginViewModel _vm;

        /// <summary>
        /// Overwritten on each attempt and handed to PeriodsPage when the sign-in succeeds.
        /// </summary>
        private RenveVoTokenModel _token;

        public LogonPage() {
            InitializeComponent();
            _vm = new LoginViewModel();
            BindingContext = _vm;
            Title = "RenveVo";
            if (Settings.SendUsageStatistics) {
                Analytics.TrackEvent("Logon Page");
            }
        }

        private void SwitchViewPassword_OnToggled(object sender, ToggledEventArgs e) {
            var sw = sender as Switch;

            if (sw != null) {
                // IsPassword is the inverse of IsToggled, so the password shows as plain text
                // while the switch is on.
                tbPassword.IsPassword = !sw.IsToggled;
            }
        }

        private async void OnPeriodClicked(object sender, EventArgs e) {
            // The progress indicator is attached to the ScrollView's inner StackLayout, so the
            // handler returns early when the page content is not a ScrollView.
            if (!(Content is ScrollView scrollView)) {
                return;
            }

            // Created before the try block so that the finally block dismisses it on every path,
            // including a failed login and an exception from Login.
            var indicator = new RenvevoProgressIndicator(scrollView.Content as StackLayout, Strings.AttemptingToLogIn);

            try {
                IsBusy = true;
                var currentCulture = DependencyService.Get<IRenveVoInterfaces>().GetCurrentCulture();

                _token = await new LoginBll().Login(_vm.UserName, _vm.Password, "2", "F3.0", currentCulture.TwoLetterISOLanguageName, "");

                // Stores the culture on the token so that PeriodsPage receives it.
                _token.CurCulture = currentCulture;

                // An ErrorCode below 1 means the sign-in failed; the finally block still dismisses
                // the indicator.
                if (_token.ErrorCode < 1) {
                    IsBusy = false;
                    await DisplayAlert(_vm.BadLoginAttempt, _vm.CouldNotLogin, _vm.TryAgain);

                    return;
                }

                IsBusy = false;

                // When fingerprint use is on, SavedUserName is left alone, because the scan path
                // in OnAppearing reads it.
                if (Settings.UseFingerprintScanner == false) {
                    Settings.SavedUserName = swSaveUserName.IsToggled ? _vm.UserName : "";
                    Settings.ShouldSaveUserName = swSaveUserName.IsToggled;
                }

                await Navigation.PushAsync(new PeriodsPage(_token));

            }
            finally {
                indicator.Dismiss();
            }
        }

        protected override async void OnAppearing() {
            base.OnAppearing();

            // This guard keeps repeat appearances from adding another recognizer, which would make
            // a single tap run the handler several times.
            if (LblForButton.GestureRecognizers.Count == 0) {
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += Button_OnSetupScannerClicked;
                LblForButton.GestureRecognizers.Add(tapGestureRecognizer);
            }

            Title = "Renvevo";
            swSaveUserName.IsToggled = Settings.ShouldSaveUserName;

            if (Settings.ShouldSaveUserName) {
                _vm.UserName = Settings.SavedUserName;
            }

            // Clears the fields when fingerprint use is on, and a good scan then refills them from
            // Settings.
            if (Settings.UseFingerprintScanner) {
                _vm.UserName = "";
                _vm.Password = "";
            }

            BindingContext = _vm;

            // Any result other than Available hides the setup label.
            switch (await DependencyService.Get<IFingerprintScannerInterface>().HasReader()) {
                case Plugin.Fingerprint.Abstractions.FingerprintAvailability.Available:
                    // Returns without a prompt unless fingerprint use is enabled and both saved
                    // values are non-empty.
                    if (Settings.UseFingerprintScanner == false || string.IsNullOrEmpty(Settings.SavedPassword) ||
                        string.IsNullOrEmpty(Settings.SavedUserName)) {
                        return;
                    }

                    var authResult = await DependencyService.Get<IFingerprintScannerInterface>().Authenticate(
                        Strings.ScanYourFingerprint, Strings.Cancel, Strings.WillEnterCredentials);

                    switch (authResult) {
                        case 1:
                            _vm.UserName = Settings.SavedUserName;
                            _vm.Password = Settings.SavedPassword;

                            // Called with null arguments, which the handler never reads. It is not
                            // awaited, so OnAppearing finishes while the sign-in runs.
                            OnPeriodClicked(null, null);
                            break;
                        default:
                            // DisplayAlert returns true for the try-again button. If the user
                            // picks the other button, or the second scan does not return 1, the
                            // fields stay blank for manual entry.
                            if (await DisplayAlert(_vm.BadScan, _vm.CouldNotReadFingerprint, _vm.TryAgain,
                                _vm.WillEnterCredentials)) {
                                // A good scan on the retry signs in as a good first scan does.
                                if (await DependencyService.Get<IFingerprintScannerInterface>().Authenticate(
                                    Strings.ScanYourFingerprint, Strings.Cancel, Strings.FallbackText) == 1) {
                                    goto case 1;
                                }
                            }

                            break;
                    }
                    break;
                default:
                    LblForButton.IsVisible = false;
                    break;
            }
        }

        private void SwitchRememberUserName_OnToggled(object sender, ToggledEventArgs e) {
        }

        private async void Button_OnSetupScannerClicked(object sender, EventArgs e) {
            if (!Settings.UseFingerprintScanner) {
                await Navigation.PushAsync(new VerifyFingerprintIsRegisteredPage());
            }
            else {
                if (!await DisplayAlert(Strings.PleaseConfirm, Strings.VerifyStopUsingFingerprintForAuthentication,
                    Strings.Yes, Strings.No)) {
                    return;
                }

                // Clearing both saved values makes the check in OnAppearing skip the scan prompt
                // from then on.
                Settings.UseFingerprintScanner = false;
                Settings.SavedPassword = "";
                Settings.SavedUserName = "";

                _vm.LabelSetupFingerprintScanner = Strings.SetupFingerprintScanner;
            }
        }
    }
}
