/*
 * Builds the report 8 (partners sorted by points) screen from a token and row models. Rows are
 * wrapped with alternating colors and the token's culture, the distinct levels fill a picker list,
 * and SetLegends writes a combined compression and level caption from ReportSettings[7]. The class
 * also exposes localized texts for the phone-not-available and phone-not-on-file messages and the
 * OK text. Token is assigned before SetLegends, because the captions read its Compress flag and
 * settings.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class Rep8PartnersSortedByPointsViewModel : BaseViewModel
    {
        private ObservableCollection<Rep8PartnersSortedByPointsRowViewModel> _data;
        private string _title;
        public RenveVoTokenModel Token;

        private string _phoneNotAvailable;
        private string _phoneNotOnFile;
        private string _ok;
        private string _currentSetting1;

        public ObservableCollection<Rep8PartnersSortedByPointsRowViewModel> Data
        {
            get { return _data; }
            set
            {
                if (value == _data) return;
                _data = value;
                OnPropertyChanged();
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (value == _title) return;
                _title = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike Title and Data, these three setters have no equality check, so every assignment
        /// raises PropertyChanged even when the value is the same.
        /// </summary>
        public string PhoneNotAvailable
        {
            get { return _phoneNotAvailable; }
            set
            {
                _phoneNotAvailable = value;
                OnPropertyChanged();
            }
        }

        public string PhoneNotOnFile
        {
            get { return _phoneNotOnFile; }
            set
            {
                _phoneNotOnFile = value;
                OnPropertyChanged();
            }
        }

        public string Ok
        {
            get { return _ok; }
            set
            {
                _ok = value;
                OnPropertyChanged();
            }
        }

        public string CurrentSetting1
        {
            get { return _currentSetting1; }
            set
            {
                if (value.Equals(_currentSetting1)) return;
                _currentSetting1 = value;
                OnPropertyChanged();
            }
        }


        public string SearchPlaceholder { get; set; }

        // ReSharper disable once InconsistentNaming
        public string[] UniqueLevels { get; set; }


        public Rep8PartnersSortedByPointsViewModel(RenveVoTokenModel token, IEnumerable<Rep8PartnersSortedByPointsRowModel> rows)
        {
            Title = Strings.Menu8Title;
            PhoneNotOnFile = Strings.PhoneNumberNotOnFile;
            SearchPlaceholder = Strings.SearchPlaceholder;
            PhoneNotAvailable = Strings.PhoneNumberNotAvailable;
            Ok = Strings.Ok;
            Token = token;

            CompressionState = "";
            LevelState = "";
            SortBy = "";

            // The field is filled directly, so no Data change notification is raised during
            // construction.
            this._data = new ObservableCollection<Rep8PartnersSortedByPointsRowViewModel>();
            int counter = 0;

            foreach (var row in rows)
            {
                // counter++ yields 0 for the first row, so rows alternate EvenRowColor,
                // OddRowColor and so on; each row formats its figures with token.CurCulture.
                _data.Add(
                    new Rep8PartnersSortedByPointsRowViewModel(row, (counter++ % 2 == 0 ? EvenRowColor : OddRowColor), token.CurCulture));
            }

            // DATOS PARA PICKERS
            var levels = _data.GroupBy(d => d.IntLevel)
                            .Select(d => d.First())
                            .OrderBy(d => d.IntLevel)
                            .Select(model => model.IntLevel.ToString()).ToList();
            // Levels are sorted numerically, then Strings.All is added at both ends: levels 4, 2,
            // 4, 1 give [All, 1, 2, 4, All].
            levels.Add(Strings.All);

            levels.Insert(0, Strings.All);

            UniqueLevels = levels.ToArray();
            SetLegends();
        }

        /// <summary>
        /// RepLevel is shown as its number below 20 and as Strings.All otherwise. The compression
        /// and level captions are then joined by spaces into CurrentSetting1. Because the method
        /// reads Token on every call, calling it again after the settings change refreshes the
        /// caption.
        /// </summary>
        public void SetLegends()
        {
            CompressionState = string.Format("{0} {1}", Strings.Compression, (Token.Compress) ? Strings.On : Strings.Off);
            var strLevel = (Token.ReportSettings[7].RepLevel < 20) ? Token.ReportSettings[7].RepLevel.ToString() : Strings.All;
            LevelState = string.Format("{0} {1}", Strings.Level, strLevel);

            CurrentSetting1 = string.Format("{0}        {1}", CompressionState, LevelState);
        }
    }
}
