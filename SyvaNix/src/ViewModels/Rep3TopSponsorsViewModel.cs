/*
 * Builds the screen state for the top-sponsors report. The constructor sets the title and search
 * placeholder and wraps each row in a Rep3TopSponsorsRowViewModel with alternating background
 * colours. It then fills UniqueLevels for a level picker and calls SetLegends last, because
 * SetLegends reads Token. SetLegends uses the third entry of Token.ReportSettings and can be rerun
 * after the token changes.
 */
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyvaNix.ViewModels
{
    public class Rep3TopSponsorsViewModel : BaseViewModel
    {
        public Rep3TopSponsorsViewModel(RenveVoTokenModel token, IEnumerable<Rep3TopSponsorsRowModel> rows)
        {
            Token = token;
            Title = Strings.Menu3Title;
            SearchPlaceholder = Strings.SearchPlaceholder;

            CompressionState = "";
            LevelState = "";
            SortBy = "";

            // _data is assigned directly, so no Data change notification fires during
            // construction; later, replacing Data notifies only when a different collection is
            // set.
            _data = new ObservableCollection<Rep3TopSponsorsRowViewModel>();
            var count = 0;
            foreach (var row in rows)
            {
                _data.Add(new Rep3TopSponsorsRowViewModel(row, count++ % 2 == 0 ? EvenRowColor : OddRowColor));
            }

            // Ascending distinct levels framed by Strings.All: levels 1, 1 and 3 give All, 1, 3,
            // All.
            var levels = _data.GroupBy(d => d.IntLevel).Select(d => d.First()).OrderBy(d => d.IntLevel).Select(model => model.IntLevel.ToString()).ToList();
            levels.Add(Strings.All);
            levels.Insert(0, Strings.All);
            UniqueLevels = levels.ToArray();
            SetLegends();
        }

        private string _title;

        public string Title { get { return _title; } set { if (value == _title) return; _title = value; OnPropertyChanged(); } }
        private ObservableCollection<Rep3TopSponsorsRowViewModel> _data;
        public ObservableCollection<Rep3TopSponsorsRowViewModel> Data { get { return _data; } set { if (value == _data) return; _data = value; OnPropertyChanged(); } }
        public string SearchPlaceholder { get; set; }

        public RenveVoTokenModel Token;

        private string _currentSetting1;
        public string CurrentSetting1 { get { return _currentSetting1; } set { if (value.Equals(_currentSetting1)) return; _currentSetting1 = value; OnPropertyChanged(); } }

        public string[] UniqueLevels { get; set; }

        public void SetLegends()
        {
            CompressionState = string.Format("{0} {1}", Strings.Compression, Token.Compress ? Strings.On : Strings.Off);
            // Levels of 20 and above are shown as Strings.All instead of a number.
            var strLevel = Token.ReportSettings[2].RepLevel < 20 ? Token.ReportSettings[2].RepLevel.ToString() : Strings.All;
            LevelState = string.Format("{0} {1}", Strings.Level, strLevel);
            CurrentSetting1 = string.Format("{0}        {1}", CompressionState, LevelState);
        }
    }
}
