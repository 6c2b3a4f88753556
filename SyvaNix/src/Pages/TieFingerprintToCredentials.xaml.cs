/*
 * Page where the user enters credentials to tie to the fingerprint scanner. A tap on a label sends
 * the bound user name and password to a login call. On success it saves them, turns on the scanner
 * and initial setup flags, and opens the periods page with the login result.
 */
using System;
using SyvaNix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Interfaces;
using SyvaNix.ResourceFiles;
using Microsoft.AppCenter.Analytics;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TieFingerprintToCredentials : ContentPage
    {
        private readonly TieFingerprintToCredentialsViewModel _vm;

        public TieFingerprintToCredentials()
        {
            InitializeComponent();
            _vm = new TieFingerprintToCredentialsViewModel();
            BindingContext = _vm;

            // The analytics event is sent only when the user allows usage statistics.
            if (Settings.SendUsageStatistics)
            {
                Analytics.TrackEvent("Tie fingerprint to credentials");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs each time the page is shown. This check keeps a second recognizer
            // off the label, which would start one login per recognizer on a single tap.
            if (LblForButton.GestureRecognizers.Count > 0)
                return;
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += VerifyCredentials_OnClicked;
            LblForButton.GestureRecognizers.Add(tapGestureRecognizer);
        }

        private async void VerifyCredentials_OnClicked(object sender, EventArgs e)
        {
            // The finally block clears IsBusy on every path, including the failed-login return and
            // any exception.
            IsBusy = true;
            try
            {
                var culture = DependencyService.Get<IRenveVoInterfaces>().GetCurrentCulture();
                var login = await new LoginBll().Login(_vm.UserName, _vm.Password, "2", "F3.0", culture.TwoLetterISOLanguageName, "");
                login.CurCulture = culture;

                // An ErrorCode below 1 counts as a failed login. The alert is shown and nothing is
                // saved, so the user stays on this page.
                if (login.ErrorCode < 1) // could not login
                {
                    await DisplayAlert(Strings.TestingCredentials, Strings.CouldNotLogin, Strings.TryAgain);
                    return;
                }

                // Credentials and flags are written only after a successful login, just before
                // moving on to the periods page.
                Settings.SavedUserName = _vm.UserName;
                Settings.SavedPassword = _vm.Password;
                Settings.UseFingerprintScanner = true;
                Settings.PerformedInitialSetup = true;
                await Navigation.PushAsync(new PeriodsPage(login));
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
