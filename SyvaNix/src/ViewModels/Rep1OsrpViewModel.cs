/*
 * Builds the screen state for the OSRP report. The constructor wraps each row in a
 * Rep1OsrpRowViewModel, giving it alternating background colours and localized labels. It then
 * collects the distinct levels for a level picker and calls SetLegends. SetLegends reads the first
 * entry of Token.ReportSettings, so calling it again after the token changes refreshes the
 * caption.
 */
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyvaNix.ViewModels
{
    public class Rep1OsrpViewModel : BaseViewModel
    {
        public Rep1OsrpViewModel(RenveVoTokenModel token, IEnumerable<Rep1OsrpRowModel> rows)
        {
            Token = token;
            SearchPlaceholder = Strings.SearchPlaceholder;
            Title = Strings.Menu1Title;

            CompressionState = "";
            LevelState = "";
            SortBy = "";

            _data = new ObservableCollection<Rep1OsrpRowViewModel>();
            var count = 0;
            foreach (var row in rows)
            {
                // The counter is tested before it increments, so the first row gets EvenRowColor,
                // the second OddRowColor, and so on.
                _data.Add(new Rep1OsrpRowViewModel(row, count++ % 2 == 0 ? EvenRowColor : OddRowColor, Strings.Name, Strings.Sponsor, Strings.LegOwner, Strings.OSRP, Strings.Level));
            }

            // Keeps one entry per distinct IntLevel in ascending order, as text: levels 3, 1, 3, 2
            // give "1", "2", "3".
            var levels = _data.GroupBy(d => d.IntLevel).Select(d => d.First()).OrderBy(d => d.IntLevel).Select(model => model.IntLevel.ToString()).ToList();
            // With the next line, the list ends up framed by Strings.All at both ends, e.g. All,
            // 1, 2, 3, All; with no rows it is just All, All.
            levels.Add(Strings.All);
            levels.Insert(0, Strings.All);
            UniqueLevels = levels.ToArray();
            SetLegends();
        }

        private ObservableCollection<Rep1OsrpRowViewModel> _data;
        public ObservableCollection<Rep1OsrpRowViewModel> Data { get { return _data; } set { if (value == _data) return; _data = value; OnPropertyChanged(); } }

        public string SearchPlaceholder { get; set; }
        public RenveVoTokenModel Token;

        private string _legendSetting1;
        private string _currentSetting1;
        public string CurrentSetting1 { get { return _currentSetting1; } set { if (value.Equals(_currentSetting1)) return; _currentSetting1 = value; OnPropertyChanged(); } }
        public string LegendSetting1 { get { return _legendSetting1; } set { if (value.Equals(_legendSetting1)) return; _legendSetting1 = value; OnPropertyChanged(); } }
        public string Title { get; set; }

        public string[] UniqueLevels { get; set; }

        public void SetLegends()
        {
            CompressionState = string.Format("{0} {1}", Strings.Compression, Token.Compress ? Strings.On : Strings.Off);
            // A RepLevel below 20 is shown as its number; 20 or more is shown as Strings.All.
            var strLevel = Token.ReportSettings[0].RepLevel < 20 ? Token.ReportSettings[0].RepLevel.ToString() : Strings.All;
            LevelState = string.Format("{0} {1}", Strings.Level, strLevel);
            CurrentSetting1 = string.Format("{0}        {1}", CompressionState, LevelState);
        }
    }
}
