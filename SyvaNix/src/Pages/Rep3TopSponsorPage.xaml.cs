/*
 * Loads a top-sponsors report into a list, keeping bonus-qualified rows when the page flag is "A"
 * and the other rows otherwise, then lets the user narrow it by level and by search text. The
 * constructor adds three toolbar items, and later handlers update the first two by index. LoadData
 * builds the view model only while _vm is null, so toggling compression clears _vm to force a
 * fresh fetch. The level filter lives in the token's report settings, with 200 meaning all levels,
 * and those settings are saved whenever the page disappears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyvaNix.Bll;
using SyvaNix.Helpers;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using SyvaNix.ViewModels;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Rep3TopSponsorPage : ContentPage
	{
		private readonly RenveVoTokenModel _token;
		private Rep3TopSponsorsViewModel _vm;
		private readonly string _page;
		private bool _initialized;
		/// <summary>
		/// Stored in the token's third report setting, so the chosen level is saved with the token;
		/// 200 is the value used for all levels.
		/// </summary>
		private int Level
		{
			get => _token.ReportSettings[2].RepLevel;
			set => _token.ReportSettings[2].RepLevel = value;
		}

		public Rep3TopSponsorPage(RenveVoTokenModel token, string page)
		{
			InitializeComponent();
			_token = token;
			_page = page;
			_initialized = false;
			Level = 200; // all levels by default

			if (Settings.SendUsageStatistics)
			{
				Analytics.TrackEvent("Report - TopSponsors", new Dictionary<string, string> { { "Pin", token.Pin.ToString() } });
			}

			// Order matters: the level item must stay at index 0 and the compression item at index
			// 1, because both tap handlers rewrite ToolbarItems by position.
			ToolbarItems.Add(new ToolbarItem($"{Strings.LevelShort}", "", OnTappedLevel));
			ToolbarItems.Add(new ToolbarItem($"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}", "", OnTappedCompression));
			ToolbarItems.Add(new ToolbarItem(Strings.Help, "", OnTappedHelp));

			if (Device.RuntimePlatform == Device.Android)
			{
				// Hide the page title but keep the title for the actin bar.
				Title = token.ChosenPeriod.ToString();
			}
		}

		private async void OnTappedLevel()
		{
			if (_vm == null)
				return;
			var choice = await DisplayActionSheet(Strings.ChooseDesiredLevel, Strings.Cancel, null, _vm.UniqueLevels);

			if (choice == Strings.Cancel || choice == null)
				return;

			// "All" maps to 200 and any other choice is parsed as a number; picking "3" sets Level
			// to 3, labels the item with 3, and keeps only rows whose Level text equals "3".
			Level = choice == Strings.All ? 200 : int.Parse(choice);
			// Update the tool bar text to reflect the change.
			ToolbarItems[0].Text = $"{Strings.LevelShort} {(Level == 200 ? "" : Level.ToString())}";
			lv.ItemsSource = Level != 200
				? _vm.Data.Where(d => d.Level == Level.ToString()).ToList()
				: _vm.Data;
			// Clears any search so the list shows the whole level-filtered set.
			Search.Text = "";
			// Set the proper colors
			_vm?.SetLegends();
		}

		private async void OnTappedCompression()
		{
			_token.Compress = !_token.Compress;
			// Dropping the view model stops LoadData from returning early, so the report is
			// fetched again with the new compression setting.
			_vm = null;
			ToolbarItems[1].Text = $"{(_token.Compress ? Strings.Compressed : Strings.Uncompressed)}";
			await LoadData();
			_vm?.SetLegends();
		}

		private async void OnTappedHelp()
		{
			await Navigation.PushAsync(new HelpPage(Strings.HelpTopSponsors));
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// The level is reset to "all" on the first appearance only, so the filter set by the
			// level toolbar item survives navigating away and back.
			if (!_initialized)
				Level = 200; // Reset the level to all
			if (_initialized)
				return;

			await LoadData();
			_initialized = true;
		}

		/// <summary>
		/// Returns false only after the logged-out path has popped to root; the progress indicator
		/// is dismissed in finally even if the fetch throws.
		/// </summary>
		private async System.Threading.Tasks.Task<bool> LoadData()
		{
			if (_vm != null)
				return true;

			var indicator = new RenvevoProgressIndicator(Content as StackLayout, Strings.PleaseWait);
			try
			{
				var tsbll = new Rep3TopSponsorsBll();
				var data = await tsbll.GetTheData(_token);
				// A null result, or a first row whose name contains the no-data message, is
				// treated as an expired session.
				if (data == null || (data.Length != 0 && data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg)))
				{
					await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
					await Navigation.PopToRootAsync();
					return false;
				}

				// An empty report becomes one placeholder row; both page filters below let it
				// through by matching its name, so either page shows the message.
				if (data.Length == 0)
				{
					data = new List<Rep3TopSponsorsRowModel>
						{
							new Rep3TopSponsorsRowModel
							{
								FName1 = Strings.NoDataForThisReport
							}
						}
						.ToArray();
				}

				_vm = _page == "A"
					? new Rep3TopSponsorsViewModel(_token, data.Where(d => d.IsBonusQualified || d.FName1 == Strings.NoDataForThisReport).ToArray())
					: new Rep3TopSponsorsViewModel(_token, data.Where(d => !d.IsBonusQualified || d.FName1 == Strings.NoDataForThisReport).ToArray());

				_vm.Title = _page == "A" ? Strings.Report3aTitle : Strings.Report3bTitle;
				BindingContext = _vm;

				// Reapplies the current level filter, which may have been restored from saved
				// settings.
				lv.ItemsSource = Level != 200
					? _vm.Data.Where(d =>  d.Level == Level.ToString()).ToList()
					: _vm.Data;
			}
			finally
			{
				indicator.Dismiss();
			}

			return true;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Persists settings, including the chosen level, each time the page is left.
			_token.SaveSettings();
		}

		private async void Lv_OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			var row = e.Item as Rep3TopSponsorsRowViewModel;
			var cdBll = new CustomerDetailsBll();
			if (row == null)
				return; // Should never happen
			// PinNumber is parsed as an integer; a null result means the member's details could
			// not be shown.
			var details = await cdBll.GetTheData(_token, int.Parse(row.PinNumber));
			if (details == null)
			{
				await DisplayAlert(Strings.DataNotAvailable, Strings.MemberMayNotBeVisible, Strings.Ok);
				return;
			}

			if (details.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
			{
				await DisplayAlert(Strings.YouHaveBeenLoggedOut, Strings.YouMustLogInAgain, Strings.Ok);
				await Navigation.PopToRootAsync();
				return;
			}

			await Navigation.PushAsync(new CustomerDetailsPage(details, row.Name));
		}

		private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			// Text entered before the data has loaded has nothing to filter.
			if (_vm == null)
				return;
			var itemsToQuery = Level != 200
				? _vm.Data.Where(d => d.Level == Level.ToString())
				: _vm.Data;

			// Trimmed and lowercased so matching ignores case and surrounding spaces.
			var textQuery = e.NewTextValue.Trim().ToLower();

			// If the query is an empty string, then wipe the search.
			if (string.IsNullOrWhiteSpace(textQuery))
			{
				// An empty query restores the level-filtered rows without recolouring them.
				lv.ItemsSource = itemsToQuery.ToList();
				return;
			}

			var filteredItems = new List<Rep3TopSponsorsRowViewModel>();

			foreach (var rec in itemsToQuery)
			{
				// This searches three fields.
				// Add more fields as necessary.
				if (!string.IsNullOrWhiteSpace(rec.Name) && rec.Name.ToLower().Contains(textQuery))
					filteredItems.Add(rec);
				else if (!string.IsNullOrWhiteSpace(rec.Sponsor) && rec.Sponsor.ToLower().Contains(textQuery))
					filteredItems.Add(rec);
				else if (!string.IsNullOrWhiteSpace(rec.Osrp) && rec.Osrp.ToLower().Contains(textQuery))
					filteredItems.Add(rec);
			}

			// Rows are recoloured by their position in the filtered list, so the first and third
			// matches get the even colour whatever their original positions; this changes the
			// shared row objects.
			var counter = 0;
			foreach (var rec in filteredItems) rec.BackColor = counter++ % 2 == 0 ? BaseViewModel.EvenRowColor : BaseViewModel.OddRowColor;

			lv.ItemsSource = filteredItems;
		}
	}
}
