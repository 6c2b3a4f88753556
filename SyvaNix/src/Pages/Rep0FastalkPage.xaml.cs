/*
 * Fetches report rows for the given token when the page first appears, binds them to a view model
 * and list, and returns to the root page with a logged-out alert when no usable data comes back.
 * When usage statistics are enabled, the constructor records an analytics event.
 */
using System;
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Models;
using SyvaNix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyvaNix.ResourceFiles;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Rep0FastalkPage : ContentPage
    {
        RenveVoTokenModel _token;
        Rep0FastalkViewModel _vm;

        public Rep0FastalkPage(RenveVoTokenModel token)
        {
            InitializeComponent();
            _token = token;
            if (Settings.SendUsageStatistics)
            {
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Report - Fastalk", new System.Collections.Generic.Dictionary<string, string> { { "Pin", token.Pin.ToString() } });
            }
            ToolbarItems.Add(new ToolbarItem(Strings.Help, "", OnTappedHelp));

            if (Device.RuntimePlatform == Device.Android)
                Title = token.ChosenPeriod.ToString();
        }

        async void OnTappedHelp()
        {
            await Navigation.PushAsync(new HelpPage(Strings.HelpDLI));
        }


        protected override async void OnAppearing()
        {
            base.OnAppearing();

			// The view model is only set after a successful load, so later appearances skip
			// reloading.
			if (_vm != null)
				return;

			await LoadData();
		}

		async System.Threading.Tasks.Task<bool> LoadData()
		{
            var uiBlocker = new RenvevoProgressIndicator(Content as StackLayout, Strings.PleaseWait);
            try
			{
				var data = await new Rep0FasTalkBll().GetTheData(_token);
				// Missing or empty rows, or a first row whose level text contains the no-data
				// marker, are treated as an expired session.
				if (data == null || data.Rows == null || data.Rows.Count < 1 || data.Rows[0].LevelStr.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
				{
					await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
					await Navigation.PopToRootAsync();
					return false;
				}

				_vm = new Rep0FastalkViewModel(data.Rows);
                BindingContext = _vm;

                lv.ItemsSource = _vm.Data;

                return true;
            }
            finally
            {
                // The indicator is dismissed even when fetching throws.
                uiBlocker.Dismiss();
            }
        }
    }
}
