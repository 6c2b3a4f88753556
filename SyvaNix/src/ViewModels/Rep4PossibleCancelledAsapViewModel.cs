/*
 * Builds the screen state for the possibly-cancelled report from a token and an array of rows.
 * Captions come from localized resources, and each row becomes a
 * Rep4PossibleCancelledAsapRowViewModel with alternating colours. The distinct levels fill
 * UniqueLevels, and SetLegends composes the settings caption. SetLegends reads the fourth entry of
 * Token.ReportSettings, so the token needs at least four settings.
 */
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyvaNix.ViewModels
{
    public class Rep4PossibleCancelledAsapViewModel : BaseViewModel
    {
        /// <summary>
        /// rows is iterated directly, so it must not be null; an empty array gives no rows and a
        /// level list of All, All.
        /// </summary>
        public Rep4PossibleCancelledAsapViewModel(RenveVoTokenModel token, Rep4CancelledAsapsRowModel[] rows)
        {
            PhoneNotOnFile = Strings.PhoneNumberNotOnFile;
            Title = Strings.Menu4Title;
            SearchPlaceholder = Strings.SearchPlaceholder;
            PhoneNotAVailable = Strings.PhoneNumberNotAvailable;
            Ok = Strings.Ok;
            Token = token;
            CompressionState = "";
            LevelState = "";
            SortBy = "";

            _data = new ObservableCollection<Rep4PossibleCancelledAsapRowViewModel>();
            var count = 0;
            foreach (var row in rows)
            {
                // The first row (count 0) gets EvenRowColor, and the colours then alternate.
                _data.Add(new Rep4PossibleCancelledAsapRowViewModel(row, count++ % 2 == 0 ? EvenRowColor : OddRowColor));
            }

            // Groups by IntLevel and keeps one entry per group in ascending order; Strings.All is
            // then added at the start and the end.
            var levels = _data.GroupBy(d => d.IntLevel).Select(d => d.First()).OrderBy(d => d.IntLevel).Select(model => model.IntLevel.ToString()).ToList();
            levels.Add(Strings.All);
            levels.Insert(0, Strings.All);
            UniqueLevels = levels.ToArray();
            SetLegends();
        }

        private string _title;
        private string _phoneNotAVailable;
        private string _phoneNotOnFile;
        private string _currentSetting1;
        private string _ok;

        public string Title { get { return _title; } set { if (value == _title) return; _title = value; OnPropertyChanged(); } }
        /// <summary>
        /// These setters raise a change notification on every assignment, without comparing to the
        /// old value.
        /// </summary>
        public string PhoneNotAVailable { get { return _phoneNotAVailable; } set { _phoneNotAVailable = value; OnPropertyChanged(); } }
        public string PhoneNotOnFile { get { return _phoneNotOnFile; } set { _phoneNotOnFile = value; OnPropertyChanged(); } }
        public string Ok { get { return _ok; } set { _ok = value; OnPropertyChanged(); } }
        private ObservableCollection<Rep4PossibleCancelledAsapRowViewModel> _data;
        public ObservableCollection<Rep4PossibleCancelledAsapRowViewModel> Data { get { return _data; } set { if (value == _data) return; _data = value; OnPropertyChanged(); } }


        public RenveVoTokenModel Token;

        public string SearchPlaceholder { get; set; }

        public string CurrentSetting1 { get { return _currentSetting1; } set { if (value.Equals(_currentSetting1)) return; _currentSetting1 = value; OnPropertyChanged(); } }

        public string[] UniqueLevels { get; set; }

        public void SetLegends()
        {
            // Compression shows Strings.On or Strings.Off depending on Token.Compress.
            CompressionState = string.Format("{0} {1}", Strings.Compression, Token.Compress ? Strings.On : Strings.Off);
            var strLevel = Token.ReportSettings[3].RepLevel < 20 ? Token.ReportSettings[3].RepLevel.ToString() : Strings.All;
            LevelState = string.Format("{0} {1}", Strings.Level, strLevel);
            // The two parts are joined by eight spaces: first the compression text, then the gap,
            // then the level text.
            CurrentSetting1 = string.Format("{0}        {1}", CompressionState, LevelState);
        }
    }
}
