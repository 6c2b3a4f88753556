/*
 * Builds the screen state for the new-partner report. The constructor sets localized captions,
 * including the two phone messages and the Ok text, and wraps each row in a
 * Rep2NewPartnerRowViewModel with alternating colours. It then builds the level picker list and
 * calls SetLegends last. SetLegends uses the second entry of Token.ReportSettings, so the token
 * must hold at least two settings.
 */
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyvaNix.ViewModels
{
    public class Rep2NewPartnerViewModel : BaseViewModel
    {
        public Rep2NewPartnerViewModel(RenveVoTokenModel token, IEnumerable<Rep2NewPartnerRowModel> rows)
        {
            PhoneNotAvailable = Strings.PhoneNumberNotAvailable;
            Title = Strings.Menu2Title;
            SearchPlaceholder = Strings.SearchPlaceholder;
            PhoneNotOnFile = Strings.PhoneNumberNotOnFile;
            Ok = Strings.Ok;
            Token = token;
            CompressionState = "";
            LevelState = "";
            SortBy = "";

            _data = new ObservableCollection<Rep2NewPartnerRowViewModel>();
            var count = 0;
            foreach (var row in rows)
            {
                // count is read before incrementing, so rows 0, 2, 4 get EvenRowColor and rows 1,
                // 3 get OddRowColor.
                _data.Add(new Rep2NewPartnerRowViewModel(row, count++ % 2 == 0 ? EvenRowColor : OddRowColor));
            }

            // Distinct levels in ascending order, then Strings.All is added at both ends; levels 2
            // and 4 give All, 2, 4, All.
            var levels = _data.GroupBy(d => d.IntLevel).Select(d => d.First()).OrderBy(d => d.IntLevel).Select(model => model.IntLevel.ToString()).ToList();
            levels.Add(Strings.All);
            levels.Insert(0, Strings.All);
            UniqueLevels = levels.ToArray();
            SetLegends();
        }

        private string _title;
        private string _phoneNotAvailable;
        private string _phoneNotOnFile;
        private string _ok;

        public string Title { get { return _title; } set { if (value == _title) return; _title = value; OnPropertyChanged(); } }
        /// <summary>
        /// Unlike Title, these three setters raise a change notification on every assignment, even
        /// when the value is unchanged.
        /// </summary>
        public string PhoneNotAvailable { get { return _phoneNotAvailable; } set { _phoneNotAvailable = value; OnPropertyChanged(); } }
        public string PhoneNotOnFile { get { return _phoneNotOnFile; } set { _phoneNotOnFile = value; OnPropertyChanged(); } }
        public string Ok { get { return _ok; } set { _ok = value; OnPropertyChanged(); } }
        public RenveVoTokenModel Token;
        public string SearchPlaceholder { get; set; }

        private ObservableCollection<Rep2NewPartnerRowViewModel> _data;
        public ObservableCollection<Rep2NewPartnerRowViewModel> Data { get { return _data; } set { if (value == _data) return; _data = value; OnPropertyChanged(); } }

        private string _currentSetting1;
        /// <summary>
        /// Equals is called on the new value, so it must not be null; because the field starts
        /// null, the first non-null assignment is stored.
        /// </summary>
        public string CurrentSetting1 { get { return _currentSetting1; } set { if (value.Equals(_currentSetting1)) return; _currentSetting1 = value; OnPropertyChanged(); } }

        public string[] UniqueLevels { get; set; }

        public void SetLegends()
        {
            CompressionState = string.Format("{0} {1}", Strings.Compression, Token.Compress ? Strings.On : Strings.Off);
            // RepLevel 5 puts the number 5 after Strings.Level; a value of 20 or more puts
            // Strings.All there instead.
            var strLevel = Token.ReportSettings[1].RepLevel < 20 ? Token.ReportSettings[1].RepLevel.ToString() : Strings.All;
            LevelState = string.Format("{0} {1}", Strings.Level, strLevel);
            CurrentSetting1 = string.Format("{0}        {1}", CompressionState, LevelState);
        }
    }
}
