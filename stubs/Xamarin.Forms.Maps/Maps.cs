// Stand-in for Xamarin.Forms.Maps: the map view with its region and pins, and a geocoder that
// looks addresses up in a small gazetteer (gazetteer.csv beside it: postal codes and place names).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        private Distance(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }
        public double Miles => Meters / 1609.344;

        public static Distance FromMiles(double miles)
        {
            return new Distance(miles * 1609.344);
        }
    }

    public class MapSpan
    {
        private MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }
        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            return new MapSpan(center, radius);
        }
    }

    public enum MapType
    {
        Street,
        Satellite,
        Hybrid
    }

    public enum PinType
    {
        Generic,
        Place,
        SavedPin,
        SearchResult
    }

    public class Pin
    {
        public PinType Type { get; set; }
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }
    }

    public class Map : View
    {
        public Map(MapSpan region)
        {
            VisibleRegion = region;
        }

        public MapSpan VisibleRegion { get; }
        public MapType MapType { get; set; }
        public IList<Pin> Pins { get; } = new List<Pin>();
    }

    public class Geocoder
    {
        /// <summary>
        /// A postal code of the address that the gazetteer knows wins; else a place name that the
        /// address contains. An unknown address gives no positions.
        /// </summary>
        public Task<IEnumerable<Position>> GetPositionsForAddressAsync(string address)
        {
            // The gazetteer is read from disk at every call, and only its rows are searched; the
            // real Geocoder asks the platform's geocoding service.
            var rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "gazetteer.csv"))
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(','))
                .ToList();
            var words = (address ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            var found = rows.Where(r => words.Contains(r[0])).ToList();
            if (found.Count == 0)
                found = rows.Where(r => (" " + address + " ").IndexOf(" " + r[1] + " ", StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            return Task.FromResult(found.Select(r => new Position(
                double.Parse(r[3], System.Globalization.CultureInfo.InvariantCulture),
                double.Parse(r[4], System.Globalization.CultureInfo.InvariantCulture))));
        }
    }
}
