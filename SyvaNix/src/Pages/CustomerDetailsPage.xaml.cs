/*
 * Shows one customer's details bound from a CustomerDetailModel, lets the user tap the phone image
 * or number to call, and adds a street map pinned at the customer's geocoded address when the page
 * first appears. The constructor sets the binding context and CanCall. OnAppearing does its setup
 * once, guarded by _initialized: it applies the platform safe area, wires the tap recognizers and,
 * when the maps setting is on, geocodes the address and builds the map. Both tap recognizers share
 * PlacePhoneCall, which reads the number back from the binding context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyvaNix.Interfaces;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Maps;
using SyvaNix.Helpers;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerDetailsPage
    {
        /// <summary>
        /// Supplies the address fields for geocoding and the pin; it is the same object that is set
        /// as BindingContext.
        /// </summary>
        readonly CustomerDetailModel _data;
        readonly string _custName;
        /// <summary>
        /// Becomes true on the first OnAppearing so later appearances skip setup and do not add
        /// duplicate recognizers or maps.
        /// </summary>
        bool _initialized;

        public CustomerDetailsPage(CustomerDetailModel data, string custName)
        {
            this.InitializeComponent();
            _data = data;
            _custName = custName;
            _initialized = false;
            // CanCall is true only when DayPhoneText has a non-whitespace character, so "  " gives
            // false.
            data.CanCall = !String.IsNullOrWhiteSpace(data.DayPhoneText) ;
            BindingContext = data;
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Customer Detail Page", new System.Collections.Generic.Dictionary<string, string> {{"Pin", data.PinNumber.ToString()}});
        }

        void SetupRecognizers()
        {
            // Phone image
            phoneImg.GestureRecognizers.Add(new TapGestureRecognizer(
                                             view =>
                                             {
                                                 PlacePhoneCall();
                                             }));

            // Phone number
            phoneNumber.GestureRecognizers.Add(new TapGestureRecognizer(
                                                    view =>
                                                    {
                                                        PlacePhoneCall();
                                                    }));
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_initialized)
                return;

            // Set safe area
            var platform = DependencyService.Get<IRenveVoInterfaces>();
            if (platform != null)
            {
                var safeArea = platform.GetSafeArea();
                Padding = new Thickness {Bottom = safeArea.Bottom, Top = safeArea.Top, Left = safeArea.Left, Right = safeArea.Right};
            }

            // Set before the geocoding await, so an appearance while the lookup is still pending
            // returns early instead of building a second map.
            _initialized = true;
            SetupRecognizers();

            if (!Settings.UseMapsWhenAvailable)
                return;

            var geocoder = new Geocoder();

            IEnumerable<Position> posit = null;
            try
            {
                var address = $"{_data.Street.Trim()} {_data.City.Trim()} {_data.Zip.Trim()} {_data.Country.Trim()}";
                // Any exception here, including Trim on a null address field, is swallowed and
                // leaves posit null.
                posit = await geocoder.GetPositionsForAddressAsync(address);
            }
            catch (Exception)
            {
                // Ignored
            }

            var positions = posit?.ToArray();

            Map map = null;

            try
            {
                // If geocoding failed or found nothing, positions is null or empty, indexing it
                // throws, and the catch shows the not-available label instead of a map.
                map = new Map(MapSpan.FromCenterAndRadius(new Position(positions[0].Latitude, positions[0].Longitude), Distance.FromMiles(5)));
            }
            catch (Exception)
            {
                // Mapping not available
                sl.Children.Add(new Label
                {
                    Text = Strings.MappingNotAvailable,
                    BackgroundColor = Color.Red,
                    TextColor = Color.White,
                    FontSize = 20,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 50, 0, 0)
                });
                return;
            }

            map.MapType = MapType.Street;
            sl.Children.Add(map);

            // The pin sits on the first geocoded result, the same point the map is centred on with
            // a 5-mile radius.
            var pin = new Pin
            {
                Type = PinType.Place,
                Position = positions[0],
                Label = $"{_custName}",
                Address = $"{_data.City.Trim()} {_data.Zip.Trim()} {_data.Country.Trim()}"
            };
            map.Pins.Add(pin);
        }

        async void PlacePhoneCall()
        {
            // A failed cast gives null here, which takes the alert path below.
            var data = BindingContext as CustomerDetailModel;
            // A blank or whitespace number counts as no number on file.
            if (string.IsNullOrWhiteSpace(data?.DayPhoneText))
            {
                await DisplayAlert(Strings.PhoneNumberNotAvailable, Strings.PhoneNumberNotOnFile, Strings.Ok);
                return;
            }
            // Hands the number and customer name to the platform service, which places the call.
            DependencyService.Get<IRenveVoInterfaces>().Call(data?.DayPhoneText, data?.CustName);
        }
    }
}
