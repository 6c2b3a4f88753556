/*
 * Shared bindable state and text-formatting helpers for view models. Each property setter stores
 * its value and raises PropertyChanged so bound views refresh. Most setters skip the event when
 * the value is unchanged, but Pin, Tele and Rank raise it on every set. The constructor fills
 * label properties from the localized Strings resources, so their text follows the culture in
 * effect when the object is built. Static helpers format decimals as currency with no symbol, tidy
 * and split OSRP strings, and build a multi-line mailing address.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using SyvaNix.Models;
using Xamarin.Forms;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        private Color _backColor;
        private string _name;
        private string _sponsor;
        private string _legOwner;
        private string _compressionState;
        private string _yellowText;
        private string _sortedBy;
        private string _levelState;
        private string _sortBy;
        private string _pin;
        private string _tele;
        private string _rank;

        public Color BackColor
        {
            get { return _backColor; }
            set
            {
                // The equality guard keeps a repeated assignment from raising PropertyChanged and
                // refreshing bound views again.
                if (value == _backColor) return;
                _backColor = value;
                OnPropertyChanged(nameof(BackColor));
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (value == _name) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Sponsor
        {
            get { return _sponsor; }
            set
            {
                if (value == _sponsor) return;
                _sponsor = value;
                OnPropertyChanged(nameof(Sponsor));
            }
        }

        public string LegOwner
        {
            get { return _legOwner; }
            set
            {
                if (value == _legOwner) return;
                _legOwner = value;
                OnPropertyChanged(nameof(LegOwner));
            }
        }

        public string CompressionState
        {
            get { return _compressionState; }
            set
            {
                if (value == _compressionState) return;
                _compressionState = value;
                OnPropertyChanged(nameof(CompressionState));
            }
        }
        public string YellowText
        {
            get { return _yellowText; }
            set
            {
                if (value == _yellowText) return;
                _yellowText = value;
                OnPropertyChanged(nameof(YellowText));
            }
        }

        public string SortedBy
        {
            get { return _sortedBy; }
            set
            {
                if (value == _sortedBy) return;
                _sortedBy = value;
                OnPropertyChanged(nameof(SortedBy));
            }
        }

        public string LevelState
        {
            get { return _levelState; }
            set
            {
                if (value == _levelState) return;
                _levelState = value;
                OnPropertyChanged(nameof(LevelState));
            }
        }

        public string SortBy
        {
            get { return _sortBy; }
            set
            {
                if (value == _sortBy) return;
                _sortBy = value;
                OnPropertyChanged(nameof(SortBy));
            }
        }


        public string Pin
        {
            get { return _pin; }
            set
            {
                // There is no equality check here, so assigning the same value still notifies
                // listeners.
                _pin = value;
                OnPropertyChanged(nameof(Pin));
            }
        }

        public string Tele
        {
            get { return _tele; }
            set
            {
                _tele = value;
                OnPropertyChanged(nameof(Tele));
            }
        }

        public string Rank
        {
            get { return _rank; }
            set
            {
                _rank = value;
                OnPropertyChanged(nameof(Rank));
            }
        }

        public BaseViewModel()
        {
            // Starts these as empty strings rather than null, so bound text shows as blank.
            CompressionState = "";
            LevelState = "";
            SortBy = "";
            BackColor = Color.Default;

            // The label text is copied once at construction. A later culture change does not
            // update these values unless they are set again.
            Name = Strings.Name;
            Sponsor = Strings.Sponsor;
            LegOwner = Strings.LegOwner;
            YellowText = Strings.TapYellowText;
            SortedBy = Strings.SortedBy;
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Without an argument, CallerMemberName fills name with the calling member's name. The
        /// setters here pass nameof explicitly, which gives the same result.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// These are static and not readonly, so an assignment to either changes the row color for
        /// every user of this class.
        /// </summary>
        public static Color OddRowColor = Color.LightGray;
        public static Color EvenRowColor = Color.White;


        /// <summary>
        /// Delegates to FormatPv, so both methods give identical output.
        /// </summary>
        public static String FormatIp(decimal ip, CultureInfo culture)
        {
            return FormatPv(ip, culture);
        }

        public static String FormatPv(decimal ip, CultureInfo culture)
        {
            // Builds a new CultureInfo from the culture's name, so clearing the currency symbol
            // does not touch the caller's culture object, which may be read-only.
            CultureInfo ic = new CultureInfo(culture.Name)
            {
                NumberFormat =
                {
                    CurrencySymbol = ""
                }
            };

            // The "c" format keeps the culture's grouping and currency decimals but prints an
            // empty symbol; for example, 1234.5 with en-US gives "1,234.50".
            return ip.ToString("c", ic);
        }

        /// <summary>
        /// Trace: " OSRP: AB 12 - Text " loses its prefix, splits into " AB 12 " and " Text ", has
        /// all spaces stripped from the first part, and returns "AB12 - Text".
        /// </summary>
        public static String FormatOsrp(String osrp, bool killAllSpaces = false)
        {
            if (osrp.Contains("OSRP:"))
            {
                // Drops everything up to and including "OSRP:".
                osrp = osrp.Substring(osrp.IndexOf("OSRP:") + 5);
            }
            // With no dash, or with more than one, the string is only trimmed.
            var parts = osrp.Split('-');
            if (parts.Length == 2)
            {
                // Removes every plain space one at a time. Tabs and other whitespace stay.
                while (parts[0].IndexOf(' ') > -1)
                {
                    parts[0] = parts[0].Remove(parts[0].IndexOf(' '), 1);
                }

                return $"{parts[0]} - {parts[1].Trim()}";
            }

            return osrp.Trim();
        }

        /// <summary>
        /// Both outputs stay empty when the input has no dash.
        /// </summary>
        public static void SplitOsrp(String osrpIn, out String osrpOut, out String osrpText)
        {
            osrpOut = "";
            osrpText = "";

            // Trimming first means leading whitespace cannot hide the "OSRP:" prefix from
            // StartsWith.
            osrpIn = osrpIn.Trim();
            if (osrpIn.StartsWith("OSRP:"))
            {
                osrpIn = osrpIn.Substring(5, osrpIn.Length - 5);
            }

            int dash = osrpIn.IndexOf("-", StringComparison.OrdinalIgnoreCase);
            if (dash == -1)
            {
                return;
            }
            osrpOut = osrpIn.Substring(0, dash).Trim();
            // The text before the dash contains no dash, so FormatOsrp only trims it and keeps its
            // inner spaces, unless "OSRP:" still appears in it.
            osrpOut = FormatOsrp(osrpOut, true);

            // Skips the dash. "AB 12 - Text" gives osrpOut "AB 12" and osrpText "Text".
            osrpText = osrpIn.Substring(dash + 1).Trim();
        }

        /// <summary>
        /// Joins the lines with CRLF: name, street, an optional second street, "City State Zip",
        /// then country. Calling Trim on a null field throws.
        /// </summary>
        public static string FormatAddress(DownlineInfoForPinModel data)
        {
            string addrString;

            addrString = data.CustName.Trim() + "\r\n" + data.Street.Trim() + "\r\n";
            // The second street line is left out when it is blank after trimming.
            if (data.Street2.Trim() != "")
            {
                addrString += data.Street2.Trim() + "\r\n";
            }

            addrString += data.City.Trim() + " " + data.State.Trim() + " ";

            // When the Zip's second character is '-', the first two characters are dropped; for
            // example, "X-12345" becomes "12345".
            if (data.Zip.Length > 1 && data.Zip.Substring(1, 1) == "-")
            {
                addrString += data.Zip.Substring(2, data.Zip.Length - 2).Trim() + "\r\n";
            }
            else
            {
                addrString += data.Zip.Trim() + "\r\n";
            }

            // The country ends the address with no trailing line break.
            addrString += data.Country.Trim();

            return addrString;
        }
    }
}
