/*
 * Shows a new-qualifications report for the token's chosen period and lets the user search it or
 * open a member's details. Rows load once, on first appearance, into a view model cached in _vm;
 * toggling compression clears that cache and reloads. When _page is "B" only rows new this period
 * are kept; any other value keeps rows new last period. If the session has expired, the user is
 * alerted and sent back to the root page.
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

namespace SyvaNix.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Rep7NewQualificationsPage : ContentPage
	{
		private readonly RenveVoTokenModel _token;
		/// <summary>
		/// A null _vm means the data must be fetched; LoadData returns at once while it is set.
		/// </summary>
		private Rep7NewQualificationsViewModel _vm;
		private readonly string _page;
		/// <summary>
		/// Guards OnAppearing so that coming back from the help or details page does not fetch the
		/// data again.
		/// </summary>
		private bool _initialized;

		public Rep7NewQualificationsPage(RenveVoTokenModel token, string page)
		{
			this.InitializeComponent();

			_token = token;
			_page = page;
			_initialized = false;

			if (Settings.SendUsageStatistics)
			{
				Analytics.TrackEvent("Report - New Qualifications", new Dictionary<string, string> { { "Pin", token.Pin.ToString() } });
			}

			// The compression item must stay at index 0 because OnTappedCompression rewrites
			// ToolbarItems[0].Text.
			ToolbarItems.Add(new ToolbarItem($"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}", "", OnTappedCompression));
			ToolbarItems.Add(new ToolbarItem(Strings.Help, "", OnTappedHelp));
			if (Device.RuntimePlatform == Device.Android) { Title = token.ChosenPeriod.ToString(); }
		}

		private async void OnTappedHelp()
		{
			await Navigation.PushAsync(new HelpPage(Strings.HelpNewQualifications));
		}

		private async void OnTappedCompression()
		{
			_token.Compress = !_token.Compress;
			// Clearing the cache forces LoadData to fetch again with the new Compress value;
			// SetLegends is skipped if that load left _vm null after a logout.
			_vm = null;
			ToolbarItems[0].Text = $"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}";
			await LoadData(); // ========================================================> LOAD THE DATA
			_vm?.SetLegends();
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			if (_initialized)
			{
				return;
			}

			await LoadData(); // =============================================> LOAD THE DATA
			// This is set even when LoadData returned false after popping to root.
			_initialized = true;
		}

		private async Task<bool> LoadData()
		{
			if (_vm != null)
			{
				return true;
			}

			var ai = new RenvevoProgressIndicator(Content as StackLayout, Strings.PleaseWait);
			try
			{
				var bll = new Rep7NewQualificationsBll();
				Rep7NewQualificationsRowModel[] data = await bll.GetTheData(_token);

				// A null result, or a first row whose name contains the no-data marker, means the
				// session ended; an empty array is not a logout, since && binds tighter than ||.
				if (data == null || data.Length != 0 && data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
				{
					await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
					await Navigation.PopToRootAsync();
					return false;
				}

				if (data.Length == 0)
				{
					// The placeholder row keeps the list from being empty, and the period filters
					// below keep it because its FName1 matches.
					data = (new List<Rep7NewQualificationsRowModel> { new Rep7NewQualificationsRowModel { FName1 = Strings.NoDataForThisReport } }).ToArray();
				}

				_vm = _page == "B" ?
					new Rep7NewQualificationsViewModel(_token, ((data.Where(d => d.NewThisPeriod || d.FName1 == Strings.NoDataForThisReport))).ToArray()) :
					new Rep7NewQualificationsViewModel(_token, ((data.Where(d => d.NewLastPeriod || d.FName1 == Strings.NoDataForThisReport))).ToArray());
				_vm.Title = _page == "A" ? Strings.Report7aTitle : Strings.Report7bTitle;
				BindingContext = _vm;

				lv.ItemsSource = _vm.Data;
			}
			finally
			{
				// The progress indicator is dismissed on the logout return and on exceptions as
				// well.
				ai.Dismiss();
			}

			return true;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Saves the token settings, including the Compress choice made on this page.
			_token.SaveSettings();
		}

		private async void Lv_OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			var vm = e.Item as Rep7NewQualificationRowViewModel;
			var bll = new CustomerDetailsBll();
			if (vm == null)
			{
				return;
			}

			// A null result means the member's details could not be returned, which the alert
			// reports as the member maybe not being visible.
			var data = await bll.GetTheData(_token, int.Parse(vm.Pin));
			if (data == null)
			{
				await DisplayAlert(Strings.DataNotAvailable, Strings.MemberMayNotBeVisible, Strings.Ok);
				return;
			}
			if (data.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
			{
				await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
				await Navigation.PopToRootAsync();
				return;
			}
			await Navigation.PushAsync(new CustomerDetailsPage(data, vm.Name));
		}

		private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			if (_vm == null)
				return;
			var data = _vm.Data;

			// For example, "  Ann " becomes "ann"; blank text restores the full list.
			var searchText = (e.NewTextValue ?? string.Empty).Trim().ToLower();

			if (string.IsNullOrWhiteSpace(searchText))
			{
				lv.ItemsSource = data;
				return;
			}

			var list = new List<Rep7NewQualificationRowViewModel>();
			// The else-if chain adds each row at most once, even if several fields match.
			foreach (var row in data)
			{
				if (!string.IsNullOrWhiteSpace(row.Name) && row.Name.ToLower().Contains(searchText))
				{
					list.Add(row);
				}
				else if (!string.IsNullOrWhiteSpace(row.Rank) && row.Rank.ToLower().Contains(searchText))
				{
					list.Add(row);
				}
				else if (!string.IsNullOrWhiteSpace(row.UpDiamond) && row.UpDiamond.ToLower().Contains(searchText))
				{
					list.Add(row);
				}
				else if (!string.IsNullOrWhiteSpace(row.Mtdqgv) && row.Mtdqgv.ToLower().Contains(searchText))
				{
					list.Add(row);
				}
			}

			// Matches are restriped so colours alternate in the filtered view; for example, three
			// matches get even, odd, even.
			var i = 0;
			foreach (var r in list)
			{
				r.BackColor = (i++) % 2 == 0 ? BaseViewModel.EvenRowColor : BaseViewModel.OddRowColor;
			}
			lv.ItemsSource = list;
		}
	}
}
