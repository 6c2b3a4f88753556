/*
 * Walks a first-run user through four steps (a welcome screen, then fingerprint, maps and
 * usage-data toggles) and stores each answer in Settings. A single _step counter drives both
 * methods: SetupScreen fills the shared view model for the current step, and SaveCurrentAnswer
 * writes the toggle back for that same step. Each button saves before changing _step, so the
 * answer lands in the right setting. The fingerprint step is skipped in both directions unless the
 * reader check reports one available. Finishing marks setup as done and opens either fingerprint
 * linking or logon.
 */
using System;
using SyvaNix.Helpers;
using SyvaNix.Interfaces;
using SyvaNix.ViewModels;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewUserStartupPage
    {
        private readonly NewUserStartupViewModel _model;
        /// <summary>
        /// 0 is the welcome screen, and 1 to 3 map to the fingerprint, maps and usage toggles; both
        /// switches read this index.
        /// </summary>
        private int _step;
        /// <summary>
        /// Set when HasReader completes in OnAppearing; any value other than Available makes the
        /// navigation handlers skip step 1.
        /// </summary>
        private FingerprintAvailability _availability;

        public NewUserStartupPage()
        {
            InitializeComponent();

            _model = new NewUserStartupViewModel();
            _step = 0;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            BindingContext = _model;

            _availability = await DependencyService.Get<IFingerprintScannerInterface>().HasReader();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Leaving the page keeps the toggle state of whichever step is showing.
            SaveCurrentAnswer();
        }

        private void SetupScreen()
        {
            // Step 0 has no toggle; steps 1 to 3 preload IsToggled from the stored setting, so
            // revisiting a step shows the saved answer.
            switch (_step)
            {
                case 0:
                    _model.IsPreviousVisible = false;
                    _model.IsNextVisible = true;
                    _model.NextButtonText = ResourceFiles.Strings.NextButtonText;
                    _model.WelcomeMessage = ResourceFiles.Strings.WelcomeMessage;
                    _model.IsChoiceAvailable = false;
                    break;
                case 1:
                    _model.IsPreviousVisible = true;
                    _model.IsNextVisible = true;
                    _model.NextButtonText = ResourceFiles.Strings.NextButtonText;
                    _model.WelcomeMessage = ResourceFiles.Strings
                        .WouldYouLikeToUseYourFingerprintForIdentification;
                    _model.IsChoiceAvailable = true;
                    _model.IsToggled = Settings.UseFingerprintScanner;
                    break;
                case 2:
                    _model.IsPreviousVisible = true;
                    _model.IsNextVisible = true;
                    _model.NextButtonText = ResourceFiles.Strings.NextButtonText;
                    _model.WelcomeMessage = ResourceFiles.Strings.DoYouWantToUseMapsWhenAvailable;
                    _model.IsChoiceAvailable = true;
                    _model.IsToggled = Settings.UseMapsWhenAvailable;
                    break;
                case 3:
                    _model.IsPreviousVisible = true;
                    _model.IsNextVisible = true;
                    _model.NextButtonText = ResourceFiles.Strings.Finished;
                    _model.WelcomeMessage = ResourceFiles.Strings.WouldYouLikeToSendUsageDataToNorrotia;
                    _model.IsChoiceAvailable = true;
                    _model.IsToggled = Settings.SendUsageStatistics;
                    break;
            }
        }

        private void SaveCurrentAnswer()
        {
            // Step 0 has no case, so nothing is written from the welcome screen.
            switch (_step)
            {
                case 1:
                    Settings.UseFingerprintScanner = _model.IsToggled;
                    break;
                case 2:
                    Settings.UseMapsWhenAvailable = _model.IsToggled;
                    break;
                case 3:
                    Settings.SendUsageStatistics = _model.IsToggled;
                    break;
            }
        }

        private void PreviousButton_OnClicked(object sender, EventArgs e)
        {
            SaveCurrentAnswer();

            if (_step > 0)
                _step--;

            // Going back from step 2 lands on 1; without a reader it drops further to 0.
            if (_step == 1 && _availability != FingerprintAvailability.Available)
                _step = 0;

            SetupScreen();
        }

        private async void NextButton_OnClicked(object sender, EventArgs e)
        {
            SaveCurrentAnswer();

            // Step 3 is the last step, so Next there finishes setup instead of advancing.
            if (_step >= 3)
            {
                Settings.PerformedInitialSetup = true;

                // Pops back to the root page before pushing the follow-up page.
                await Navigation.PopToRootAsync();

                // The choice uses the fingerprint answer that SaveCurrentAnswer has just stored.
                await Navigation.PushAsync(
                    Settings.UseFingerprintScanner
                        ? (Page) new TieFingerprintToCredentials()
                        : new LogonPage());
            }
            else
            {
                _step++;

                // Without a reader, step 0 jumps straight to 2, so Settings.UseFingerprintScanner
                // keeps its previous value.
                if (_step == 1 && _availability != FingerprintAvailability.Available)
                    _step = 2;

                SetupScreen();
            }
        }
    }
}
