/*
 * Turns one Rep8PartnersSortedByPointsRowModel into a bindable row for the partners-by-points
 * report, carrying contact, rank, volume figures, leg counts, the ASAP flag, level and a text
 * color. The constructor trims the names and phone and swaps a lone comma in a name for the
 * localized "do not recognize" text. It passes each volume figure through FormatIp with the given
 * culture and maps the row's HighLight word to a text color. Each value property skips
 * notification when set to its current value, and the label properties supply localized column
 * captions.
 */
using System;
using System.Globalization;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;
using SyvaNix.Models;

namespace SyvaNix.ViewModels
{
    public class Rep8PartnersSortedByPointsRowViewModel :BaseViewModel
    {
        private string _phone;
        private string _mtdRank;
        private string _pv;
        private string _qgv;
        private string _avgIp;
        private string _totalVolume;
        private string _legsA;
        private string _legsB;
        private string _legsD;
        private string _asap;
        private string _level;
        private int _intLevel;
        /// <summary>
        /// The row's foreground color, chosen once in the constructor from the model's HighLight
        /// word; backgrounds come from BackColor instead.
        /// </summary>
        private Color _textColor;

        public string LabelName { get { return Strings.Name; } }
        public string LabelSponsor { get { return Strings.Sponsor; } }
        public string LabelPhone { get { return Strings.TelephoneShort; } }
        public string LabelMtdRank { get { return Strings.MtdRank; } }
        public string LabelPv { get { return Strings.Pv; } }
        public string LabelQgv { get { return Strings.QgvLevels1To3; } }
        public string LabelAvgIp { get { return Strings.AvgIpLevels; } }
        public string LabelTotalVolume { get { return Strings.TotalVolume; } }
        public string LabelLegsA { get { return Strings.LegsA; } }
        public string LabelLegsB { get { return Strings.LegsB; } }
        public string LabelLegsD { get { return Strings.LegsD; } }
        public string LabelAsap { get { return Strings.Asap; } }
        public string LabelLevel { get { return Strings.Level; } }
        
        /// <summary>
        /// Holds the trimmed telephone text; unlike the names, an empty or comma-only phone is not
        /// replaced with a placeholder.
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                if (value == _phone) return;
                _phone = value;
                OnPropertyChanged();
            }
        }

        public string MtdRank
        {
            get { return _mtdRank; }
            set
            {
                if (value == _mtdRank) return;
                _mtdRank = value;
                OnPropertyChanged();
            }
        }

        public string Pv
        {
            get { return _pv; }
            set
            {
                if (value == _pv) return;
                _pv = value;
                OnPropertyChanged();
            }
        }

        public string Qgv
        {
            get { return _qgv; }
            set
            {
                if (value == _qgv) return;
                _qgv = value;
                OnPropertyChanged();
            }
        }

        public string AvgIp
        {
            get { return _avgIp; }
            set
            {
                if (value == _avgIp) return;
                _avgIp = value;
                OnPropertyChanged();
            }
        }

        public string TotalVolume
        {
            get { return _totalVolume; }
            set
            {
                if (value == _totalVolume) return;
                _totalVolume = value;
                OnPropertyChanged();
            }
        }

        public string LegsA
        {
            get { return _legsA; }
            set
            {
                if (value == _legsA) return;
                _legsA = value;
                OnPropertyChanged();
            }
        }

        public string LegsB
        {
            get { return _legsB; }
            set
            {
                if (value == _legsB) return;
                _legsB = value;
                OnPropertyChanged();
            }
        }

        public string LegsD
        {
            get { return _legsD; }
            set
            {
                if (value == _legsD) return;
                _legsD = value;
                OnPropertyChanged();
            }
        }

        public string Asap
        {
            get { return _asap; }
            set
            {
                if (value == _asap) return;
                _asap = value;
                OnPropertyChanged();
            }
        }

        public int IntLevel
        {
            get { return _intLevel; }
            set
            {
                if (value == _intLevel) return;
                _intLevel = value;
                OnPropertyChanged();
            }
        }

        public string Level
        {
            get { return _level; }
            set
            {
                if (value == _level) return;
                _level = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Color is compared with ==, so assigning the same color again raises no PropertyChanged,
        /// the same as the string setters.
        /// </summary>
        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                if (value == _textColor) return;
                _textColor = value;
                OnPropertyChanged();
            }
        }

        public Rep8PartnersSortedByPointsRowViewModel() { }

        public Rep8PartnersSortedByPointsRowViewModel(Rep8PartnersSortedByPointsRowModel row, Color backColor,
            CultureInfo culture)
        {
            // Trimming first means " , " also counts as a lone comma and becomes
            // Strings.DoNotRecognize; Sponsor uses the same rule.
            Name = row.Fname1.Trim();
            if (Name == ",")
            {
                Name = Strings.DoNotRecognize;
            }

            Sponsor = row.Fname2.Trim();
            if (Sponsor == ",")
            {
                Sponsor = Strings.DoNotRecognize;
            }

            Phone = row.Telephone.Trim();
            // IntLevel holds DownLevel as a number for the parent's numeric grouping and sorting
            // of the level list; Level is the same value as display text.
            IntLevel = row.DownLevel;
            Level = row.DownLevel.ToString();
            MtdRank = row.MtdRank;
            // All four volume figures go through FormatIp with the same culture, so they share one
            // number format; only the formatted strings are kept on the row.
            Pv = FormatIp(row.PersonalVolume, culture);
            Qgv = FormatIp(row.Qgv, culture);
            AvgIp = FormatIp(row.AvgIp, culture);
            TotalVolume = FormatIp(row.TotalVolume, culture);
            // Leg counts are turned into text with plain ToString, not FormatIp.
            LegsA = row.LegsA.ToString();
            LegsB = row.LegsB.ToString();
            LegsD = row.LegsD.ToString();
            // Asap true shows Strings.Y and false shows Strings.N.
            Asap = row.Asap ? Strings.Y : Strings.N;
            Pin = row.PinNumber.ToString();

            BackColor = backColor;

            // HighLight is lower-cased first, so "Green" and "GREEN" both match "green". "orange"
            // maps to RGB 243, 132, 0, and any other word, including an empty string, gives black.
            switch (row.HighLight.ToLower())
            {
                case "green":
                    TextColor = Color.Green;
                    break;
                case "orange":
                    TextColor = Color.FromRgb(243, 132, 0);
                    break;
                default:
                    TextColor = Color.Black;
                    break;
            }
        }
    }
}
