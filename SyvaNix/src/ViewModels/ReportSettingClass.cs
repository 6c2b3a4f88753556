/*
 * Holds the options for a report: a numeric level, a compression flag and up to seven ordered sort
 * keys. It raises PropertyChanged whenever one of them is set to a different value, so a bound
 * view can follow edits. The constructor fills every setting at once. The Sort1St to Sort7Th
 * methods then turn each key into display text through GetSortDescription, while CompressionState
 * and LevelState give text for the other two settings. Nothing here sorts data; it only records
 * the chosen order and describes it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SyvaNix.Annotations;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class ReportSettingClass : INotifyPropertyChanged
    {
        /// <summary>
        /// The first three sort keys are required and the last four default to SortTypes.Unknown
        /// rather than null, so an object built with three keys still has non-null values in slots
        /// four to seven. The level starts at 200 and compression starts on, both set through the
        /// properties, though no PropertyChanged handler can be attached yet during construction.
        /// </summary>
        public ReportSettingClass(SortTypes sort1, SortTypes sort2, SortTypes sort3, SortTypes sort4 = SortTypes.Unknown,
            SortTypes sort5 = SortTypes.Unknown, SortTypes sort6 = SortTypes.Unknown, SortTypes sort7 = SortTypes.Unknown)
        {
            RepLevel = 200;
            RepCompression = true;
            SortBy1St = sort1;
            SortBy2Nd = sort2;
            SortBy3Rd = sort3;
            SortBy4Th = sort4;
            SortBy5Th = sort5;
            SortBy6Th = sort6;
            SortBy7Th = sort7;
        }

        /// <summary>
        /// Members take the implicit values 0 to 7 in declaration order, so inserting a member
        /// shifts the number of every member after it.
        /// </summary>
        public enum ReportNumbers
        {
            Rep1OsrpReport,
            Rep2NewPartnersReport,
            Rep3TopSponsorsReport,
            Rep4PossibleCancelledAsapsReport,
            Rep5OnlyACustomerReport,
            Rep6NewPartnerReport,
            Rep7NewQualificationReport,
            Rep8PartnersSortedByPointsReport
        }

        /// <summary>
        /// Values are explicit and Unknown is -1, so default(SortTypes) is Name (0), not Unknown.
        /// </summary>
        public enum SortTypes
        {
            Unknown = -1,
            Name = 0,
            Sponsor = 1,
            LegOwner = 2,
            IntLevel = 3,
            Osrp = 4,
            PinNumber = 5,
            UplineDiamond = 6,
            Rank = 7,
            MtdQgv = 8,
            Telephone = 9,
            EntryDate = 10,
            Pv = 11,
            Asap = 12
        }

        private int _repLevel;
        private bool _repCompression;
        /// <summary>
        /// Sort keys are nullable, so a slot can be empty (null) as well as Unknown, and the SortN
        /// methods describe the two differently.
        /// </summary>
        private SortTypes? _sortBy1St;
        private SortTypes? _sortBy2Nd;
        private SortTypes? _sortBy3Rd;
        private SortTypes? _sortBy4Th;
        private SortTypes? _sortBy5Th;
        private SortTypes? _sortBy6Th;
        private SortTypes? _sortBy7Th;

        public int RepLevel
        {
            get { return _repLevel; }
            set
            {
                // Assigning the current value again returns early, so bound views get no redundant
                // change notice.
                if (value == _repLevel) return;
                _repLevel = value;
                OnPropertyChanged();
            }
        }


        public bool RepCompression
        {
            get { return _repCompression; }
            set
            {
                if (value == _repCompression) return;
                _repCompression = value;
                OnPropertyChanged();
            }
        }

        public SortTypes? SortBy1St
        {
            get { return _sortBy1St; }
            set
            {
                // Lifted equality on nullable enums treats two nulls as equal and null as unequal
                // to any value, including Unknown, so switching a slot from Unknown to null still
                // notifies.
                if (value == _sortBy1St) return;
                _sortBy1St = value;
                OnPropertyChanged();
            }
        }

        public SortTypes? SortBy2Nd
        {
            get { return _sortBy2Nd; }
            set
            {
                if (value == _sortBy2Nd) return;
                _sortBy2Nd = value;
                OnPropertyChanged();
            }
        }

        public SortTypes? SortBy3Rd
        {
            get { return _sortBy3Rd; }
            set
            {
                if (value == _sortBy3Rd) return;
                _sortBy3Rd = value;
                OnPropertyChanged();
            }
        }

        public SortTypes? SortBy4Th
        {
            get { return _sortBy4Th; }
            set
            {
                if (value == _sortBy4Th) return;
                _sortBy4Th = value;
                OnPropertyChanged();
            }
        }

        public SortTypes? SortBy5Th
        {
            get { return _sortBy5Th; }
            set
            {
                if (value == _sortBy5Th) return;
                _sortBy5Th = value;
                OnPropertyChanged();
            }
        }

        public SortTypes? SortBy6Th
        {
            get { return _sortBy6Th; }
            set
            {
                if (value == _sortBy6Th) return;
                _sortBy6Th = value;
                OnPropertyChanged();
            }
        }

        public SortTypes? SortBy7Th
        {
            get { return _sortBy7Th; }
            set
            {
                if (value == _sortBy7Th) return;
                _sortBy7Th = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters call this with no
        /// argument; with no subscribers the null-conditional invoke does nothing.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns null for an empty slot and a localized label from Strings for each named key.
        /// Unknown, and any integer cast to SortTypes that matches no case, falls through to
        /// Strings.Unknown. For example, SortTypes.IntLevel yields Strings.Level and (SortTypes)99
        /// yields Strings.Unknown.
        /// </summary>
        public string GetSortDescription(SortTypes? sortType)
        {
            if (sortType == null)
                return null;
            switch (sortType)
            {
                case SortTypes.LegOwner:
                    return Strings.LegOwner;
                case SortTypes.Name:
                    return Strings.Name;
                case SortTypes.Sponsor:
                    return Strings.Sponsor;
                case SortTypes.IntLevel:
                    return Strings.Level;
                case SortTypes.Osrp:
                    return Strings.OSRP;
                case SortTypes.PinNumber:
                    return Strings.PinNumberShort;
                case SortTypes.UplineDiamond:
                    return Strings.UplineDiamondShort;
                case SortTypes.Rank:
                    return Strings.LabelRank;
                case SortTypes.MtdQgv:
                    return Strings.MtdQgv;
                case SortTypes.Telephone:
                    return Strings.TelephoneShort;
                case SortTypes.EntryDate:
                    return Strings.Entry;
                case SortTypes.Pv:
                    return Strings.Pv;
                case SortTypes.Asap:
                    return Strings.Asap;
            }
            return Strings.Unknown;
        }

        public string CompressionState()
        {
            // Returns fixed English fragments rather than resource strings, for example "is ON"
            // for the constructor's default of true.
            return this.RepCompression ? "is ON" : "is OFF";
        }

        public string LevelState()
        {
            // Plain ToString of the level, giving "200" for the constructor default.
            return this.RepLevel.ToString();
        }

        public string Sort1St()
        {
            // An empty slot yields the literal text "Unknown", while a slot holding
            // SortTypes.Unknown goes through GetSortDescription and yields the localized
            // Strings.Unknown. Because the null case is handled here, GetSortDescription's null
            // return never reaches callers of these methods.
            return SortBy1St != null ? GetSortDescription(SortBy1St) : "Unknown";
        }

        public string Sort2Nd()
        {
            return SortBy2Nd != null ? GetSortDescription(SortBy2Nd) : "Unknown";
        }

        public string Sort3Rd()
        {
            return SortBy3Rd != null ? GetSortDescription(SortBy3Rd) : "Unknown";
        }

        public string Sort4Th()
        {
            // Slots four to seven hold SortTypes.Unknown by default from the constructor, so
            // unless reassigned they return Strings.Unknown rather than the literal text.
            return SortBy4Th != null ? GetSortDescription(SortBy4Th) : "Unknown";
        }

        public string Sort5Th()
        {
            return SortBy5Th != null ? GetSortDescription(SortBy5Th) : "Unknown";
        }

        public string Sort6Th()
        {
            return SortBy6Th != null ? GetSortDescription(SortBy6Th) : "Unknown";
        }

        public string Sort7Th()
        {
            return SortBy7Th != null ? GetSortDescription(SortBy7Th) : "Unknown";
        }
    }
}
