/*
 * Shows a menu of report pages for a logged-in session token and routes each tapped entry to a
 * page or an action. The constructor stores the token, sets the title from its chosen period and
 * adds Settings and Logout toolbar items. OnAppearing rebuilds the list and subscribes to an
 * app-wide "Settings" message, which OnDisappearing removes. Lv_OnItemTapped switches on the
 * tapped item's Id and passes the same token to each report page, while Logout clears the token
 * and reshapes the navigation stack so that a LogonPage is shown.
 */
using SyvaNix.Helpers;
using SyvaNix.Models;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Strings = SyvaNix.ResourceFiles.Strings;

namespace SyvaNix.Pages
{
	[XamlCompilation( XamlCompilationOptions.Compile )]
	public partial class MainMenuPage : ContentPage
	{
		/// <summary>
		/// Session token handed to every report page opened from here; Logout blanks its Ticket and
		/// then drops this reference.
		/// </summary>
		RenveVoTokenModel _token;

		/// <summary>
		/// Menu entry whose Id picks the branch in Lv_OnItemTapped, so it must match a case there
		/// rather than its position in the list; for example, the fourth entry has Id 4 and opens
		/// Rep3TopSponsorPage with "A".
		/// </summary>
		public class MenuItem
		{
			public int Id { get; set; }
			public string Title { get; set; }

			public MenuItem( int id, string title )
			{
				Id = id;
				Title = title;
			}
		}

		public MainMenuPage( RenveVoTokenModel token )
		{
			InitializeComponent();

			_token = token;

			BindingContext = this;

			LblInstructions.Text = Strings.MenuInstructions;

			// The event is sent only when the user's setting allows usage statistics, and the PIN
			// is sent as text.
			if( Settings.SendUsageStatistics )
				Analytics.TrackEvent( "Main menu", new Dictionary<string, string> { { "Pin", token.Pin.ToString() } } );

			ToolbarItems.Add( new ToolbarItem( Strings.Settings, "", ShowSettingsPage ) );
			ToolbarItems.Add( new ToolbarItem( Strings.Logout, "", Logout ) );

			Title = token.ChosenPeriod.ToString();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// The list is rebuilt each time the page appears, including on return from a pushed
			// page.
			var items = new ObservableCollection<MenuItem>
			{
				new MenuItem(  0, Strings.Menu0SubTitle ),

				new MenuItem(  1, Strings.Menu1SubTitle ),

				new MenuItem(  2, Strings.Menu2aSubTitle ),

				new MenuItem(  4, Strings.Menu3aSubTitle ),
				new MenuItem(  5, Strings.Menu3bSubTitle ),

				new MenuItem(  6, Strings.Menu4aSubTitle ),

				new MenuItem(  8, Strings.Menu5aSubTitle ),
				new MenuItem(  9, Strings.Menu5bSubTitle ),

				new MenuItem( 10, Strings.Menu6aSubTitle ),
				new MenuItem( 11, Strings.Menu6bSubTitle ),
				new MenuItem( 12, Strings.Menu6cSubTitle ),

				new MenuItem( 14, Strings.Menu7bSubTitle ),

				new MenuItem( 15, Strings.Menu8SubTitle ),
				new MenuItem( 16, Strings.PrivacyPolicy ),
				new MenuItem( 17, Strings.Logout ),
			};

			Lv.ItemsSource = items;

			// Paired with the Unsubscribe in OnDisappearing, so the page reacts to "Settings" only
			// while visible and isn't subscribed twice after it reappears.
			MessagingCenter.Subscribe<App>( this, "Settings", sender => ShowSettingsPage() );
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			MessagingCenter.Unsubscribe<App>( this, "Settings" );
		}

		async void Logout()
		{
			// The Ticket is blanked on the token object itself, so any other page holding the same
			// object sees the empty ticket.
			_token.Ticket = "";
			_token = null;

			// If a NewUserStartupPage is in the stack, a LogonPage is inserted ahead of it; when
			// that page was the root, the inserted LogonPage becomes the root that PopToRootAsync
			// returns to.
			Page newUserStartupPage = Navigation.NavigationStack.FirstOrDefault( p => p.GetType() == typeof( NewUserStartupPage ) );
			if( newUserStartupPage != null )
				Navigation.InsertPageBefore( new LogonPage(), newUserStartupPage );

			await Navigation.PopToRootAsync();

			// A fresh LogonPage is then pushed on top of whatever root remains.
			await Navigation.PushAsync( new LogonPage() );
		}

		async void ShowSettingsPage()
		{
			await Navigation.PushAsync( new SettingsPage() );
		}

		async void Lv_OnItemTapped( object sender, ItemTappedEventArgs e )
		{
			var pick = e.Item as MenuItem;
			// Taps on anything that isn't a MenuItem are ignored.
			if( pick == null )
				return;

			switch( pick.Id )
			{
				case 0:
					await Navigation.PushAsync( new Rep0FastalkPage( _token ) );
					break;

				case 1:
					await Navigation.PushAsync( new Rep1OsrpPage( _token ) );
					break;

				// The letter picks a variant of the same report page; for example, Id 9 opens
				// Rep5OnlyACustomerPage with "B".
				case 2:
					await Navigation.PushAsync( new Rep2NewPartnerPage( _token, "A" ) );
					break;

				case 3:
					await Navigation.PushAsync( new Rep2NewPartnerPage( _token, "B" ) );
					break;

				case 4:
					await Navigation.PushAsync( new Rep3TopSponsorPage( _token, "A" ) );
					break;

				case 5:
					await Navigation.PushAsync( new Rep3TopSponsorPage( _token, "B" ) );
					break;

				case 6:
					await Navigation.PushAsync( new Rep4PossibleCancelledAsapsPage( _token, "A" ) );
					break;

				case 7:
					await Navigation.PushAsync( new Rep4PossibleCancelledAsapsPage( _token, "B" ) );
					break;

				case 8:
					await Navigation.PushAsync( new Rep5OnlyACustomerPage( _token, "A" ) );
					break;

				case 9:
					await Navigation.PushAsync( new Rep5OnlyACustomerPage( _token, "B" ) );
					break;

				case 10:
					await Navigation.PushAsync( new Rep6NewPartnersPage( _token, "A" ) );
					break;

				case 11:
					await Navigation.PushAsync( new Rep6NewPartnersPage( _token, "B" ) );
					break;

				case 12:
					await Navigation.PushAsync( new Rep6NewPartnersPage( _token, "C" ) );
					break;

				case 13:
					await Navigation.PushAsync( new Rep7NewQualificationsPage( _token, "A" ) );
					break;

				case 14:
					await Navigation.PushAsync( new Rep7NewQualificationsPage( _token, "B" ) );
					break;

				case 15:
					await Navigation.PushAsync( new Rep8PartnersSortedByPointsPage( _token ) );
					break;

				case 16:
					// Opens the privacy notice outside the app instead of pushing a page.
					Device.OpenUri( new Uri( "https://www.wellness-shop.example/web-page/privacy-notice" ) );
					break;

				case 17:
					// Logout is async void, so this call isn't awaited.
					Logout();
					break;
			}
		}
	}
}
