/*
 * Shows one customer-only report as a list, filtered by level and by search text, and opens a
 * customer's details when a row is tapped. The level filter and the compression flag live in the
 * shared token and are saved when the page disappears. LoadData fetches rows once and caches them
 * in _vm. The level, search and tap handlers all work on that cached view model. Toggling
 * compression clears the cache so the next load fetches again.
 */
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using SyvaNix.ViewModels;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Rep5OnlyACustomerPage
	{
		readonly RenveVoTokenModel _token;
		private readonly string _page;
		private Rep5OnlyACustomerViewModel _vm;
		private bool _initialized;

		/// <summary>
		/// Kept in the token's fifth report setting, so OnDisappearing persists it; 200 means no
		/// level filter, which is what choosing All maps to.
		/// </summary>
		int Level
		{
			get { return _token.ReportSettings[4].RepLevel; }
			set { _token.ReportSettings[4].RepLevel = value; }
		}

		public Rep5OnlyACustomerPage(RenveVoTokenModel token, string page)
		{
			InitializeComponent();

			_token = token;
			_page = page;
			_initialized = false;

			Level = 200;

			if (Settings.SendUsageStatistics)
				Analytics.TrackEvent($"Report - Only A Customer", new Dictionary<string, string>
				{
					{ "Pin", token.Pin.ToString() }
				});

			// The level and compression items are later reached as ToolbarItems[0] and [1], so
			// their order must stay.
			ToolbarItems.Add(new ToolbarItem($"{Strings.LevelShort}", "", OnTappedLevel));
			ToolbarItems.Add(new ToolbarItem($"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}", "", OnTappedCompression));

			if (Device.RuntimePlatform == "Android")
			{
				Title = token.ChosenPeriod.ToString();
			}
		}

		private async void OnTappedLevel()
		{
			if (_vm == null)
				return;

			// Returns null when the sheet is dismissed without a choice.
			var result = await DisplayActionSheet(Strings.ChooseDesiredLevel, Strings.Cancel, null, _vm.UniqueLevels);
			if (result == Strings.Cancel || result == null) return;

			// A pick of "3" sets Level to 3, and rows then match on the string "3".
			Level = result == Strings.All ? 200 : int.Parse(result);

			ToolbarItems[0].Text = $"{Strings.LevelShort} {(Level == 200 ? "" : Level.ToString())}";

			lv.ItemsSource = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList() : _vm.Data;
			// The new ItemsSource ignores any search text, so the search box is cleared to match.
			Search.Text = "";

			_vm?.SetLegends();
		}

		private async void OnTappedCompression()
		{
			_token.Compress = !_token.Compress;
			// Without clearing _vm, LoadData would return at its cache check and keep the old
			// rows.
			_vm = null;

			ToolbarItems[1].Text = $"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}";

			await LoadData();

			_vm?.SetLegends();
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			// The filter resets to all levels and data is loaded on the first appearance only.
			if (!_initialized)
				Level = 200;

			if (_initialized)
				return;

			await LoadData();

			_initialized = true;
		}

		private async System.Threading.Tasks.Task<bool> LoadData()
		{
			// Only the first call or a call after a compression toggle reaches the server.
			if (_vm != null) return true;

			var ai = new RenvevoProgressIndicator(Content as StackLayout, Strings.PleaseWait);
			// Any exception leaves _vm null and still returns true, so the level and search
			// handlers then do nothing.
			try
			{
				var bll = new Rep5OnlyACustomerBll();
				var data = await bll.GetTheData(_token);
				// A null result or a first row whose name holds NoDataMsg is treated as an expired
				// login: the user is alerted, sent to the root and false is returned.
				if (data == null || (data.Length > 0 && data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg)))
				{
					await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
					await Navigation.PopToRootAsync();
					return false;
				}

				// An empty result becomes one placeholder row. The FName1 checks below let it pass
				// the section filter.
				if (data.Length == 0)
				{
					data = new List<Rep5OnlyACustomerRowModel>
					{
						new Rep5OnlyACustomerRowModel
						{
							FName1 = Strings.NoDataForThisReport
						}
					}.ToArray();
				}

				// Page "A" keeps section "A" rows; any other page value keeps section "B".
				_vm = _page == "A"
					? new Rep5OnlyACustomerViewModel(_token, data.Where(d => d.PageSection == _page || d.FName1 == Strings.NoDataForThisReport))
					: new Rep5OnlyACustomerViewModel(_token, data.Where(d => d.PageSection == "B" || d.FName1 == Strings.NoDataForThisReport));
				_vm.Title = _page == "A" ? Strings.Report5aTitle : Strings.Report5bTitle;

				// Reapplies the stored level, so a filter survives a compression reload.
				lv.ItemsSource = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()).ToList() : _vm.Data;

				BindingContext = _vm;
			}
			catch (Exception)
			{
				// ignored
			}
			finally
			{
				// Runs on every path, including the early false return.
				ai.Dismiss();
			}

			return true;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			_token.SaveSettings();
		}

		private async void Lv_OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			var row = e.Item as Rep5OnlyACustomerRowViewModel;
			var bll = new CustomerDetailsBll();

			if (row == null) return;

			// A null result means the member's details could not be fetched.
			var data = await bll.GetTheData(_token, int.Parse(row.Pin));

			if (data == null)
			{
				await DisplayAlert(Strings.DataNotAvailable, Strings.MemberMayNotBeVisible, Strings.Ok);
				return;
			}

			// Same expired-login check as LoadData, made on the customer name.
			if (data.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
			{
				await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
				await Navigation.PopToRootAsync();
				return;
			}

			await Navigation.PushAsync(new CustomerDetailsPage(data, row.Name));

		}

		private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			// Text entered before LoadData has succeeded has nothing to filter.
			if (_vm == null)
				return;
	        // The level filter comes first, so the search only looks inside the chosen level.
	        var data = Level != 200 ? _vm.Data.Where(d => d.Level == Level.ToString()) : _vm.Data;

            // For example "  Smith " becomes "smith".
            var lower = e.NewTextValue.Trim().ToLower();
			if (string.IsNullOrWhiteSpace(lower))
			{
				lv.ItemsSource = data.ToList();
				return;
			}

			var result = new List<Rep5OnlyACustomerRowViewModel>();
			foreach (var row in data)
			{
				// Each row is added at most once; continue skips the remaining fields after a
				// match.
				if (!string.IsNullOrWhiteSpace(row.Name) && row.Name.ToLower().Contains(lower))
				{
					result.Add(row);
					continue;
				}

				if (!string.IsNullOrWhiteSpace(row.Sponsor) && row.Sponsor.ToLower().Contains(lower))
				{
					result.Add(row);
					continue;
				}

				if (!string.IsNullOrWhiteSpace(row.LegOwner) && row.LegOwner.ToLower().Contains(lower))
				{
					result.Add(row);
					continue;
				}

				if (!string.IsNullOrWhiteSpace(row.Tele) && row.Tele.ToLower().Contains(lower))
				{
					result.Add(row);
					continue;
				}

				if (!string.IsNullOrWhiteSpace(row.LastEntry) && row.LastEntry.ToLower().Contains(lower))
				{
					result.Add(row);
				}
			}

			// Restripes matches from zero, so the first, third and later ones get the even colour
			// on the shared row objects.
			var i = 0;
			foreach (var row in result)
			{
				row.BackColor = i++ % 2 == 0 ? BaseViewModel.EvenRowColor : BaseViewModel.OddRowColor;
			}

			lv.ItemsSource = result;
		}
	}
}
