/*
 * Builds the report 5 screen state from a token and a sequence of row models. Each row becomes a
 * Rep5OnlyACustomerRowViewModel with an alternating background color, the distinct row levels
 * become a string list for a picker, and SetLegends then writes the compression and level
 * captions. Token is assigned before SetLegends runs, because the captions read its Compress flag
 * and ReportSettings[4]. Title, Data and CurrentSetting1 raise PropertyChanged only when their
 * value really changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class Rep5OnlyACustomerViewModel : BaseViewModel
    {
        #region Variables

        private ObservableCollection<Rep5OnlyACustomerRowViewModel> _data;
        private string _title;
        public RenveVoTokenModel Token;
        #region Variable para Partners
        string _currentSetting1;
        #endregion Variable para Partners
        #endregion Variables

        #region Properties

        #region Properties para la vista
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

        public ObservableCollection<Rep5OnlyACustomerRowViewModel> Data
        {
            get { return _data; }
            set
            {
                if (value == _data) return;
                _data = value;
                OnPropertyChanged();
            }
        }
        #endregion Properties para la vista

        #region Properties para Partners

        public string SearchPlaceholder { get; set; }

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

        // ReSharper disable once InconsistentNaming
        public string[] UniqueLevels { get; set; }
        #endregion Properties para Partners

        #endregion Properties
        #region Constructors



        public Rep5OnlyACustomerViewModel(RenveVoTokenModel token, IEnumerable<Rep5OnlyACustomerRowModel> rows)
        {
            Token = token;
            Title = Strings.Menu5Title;
            SearchPlaceholder = Strings.SearchPlaceholder;

            CompressionState = "";
            LevelState = "";
            SortBy = "";

            // The field is set rather than Data, so no PropertyChanged is raised while the
            // collection is filled during construction.
            this._data = new ObservableCollection<Rep5OnlyACustomerRowViewModel>();
            int counter = 0;

            foreach (var row in rows)
            {
                // counter++ yields its old value, so row 0 gets EvenRowColor, row 1 OddRowColor,
                // row 2 EvenRowColor again, and so on.
                _data.Add(
                    new Rep5OnlyACustomerRowViewModel(row, (counter++ % 2 == 0 ? EvenRowColor : OddRowColor)));
            }

            // DATOS PARA PICKERS
            var levels = _data.GroupBy(d => d.IntLevel)
                            .Select(d => d.First())
                            .OrderBy(d => d.IntLevel)
                            .Select(model => model.IntLevel.ToString()).ToList();
            // Distinct IntLevel values are ordered as numbers, so 10 follows 9; Strings.All is
            // then added at both ends, so levels 3, 1, 3, 10 give [All, 1, 3, 10, All].
            levels.Add(Strings.All);

            levels.Insert(0, Strings.All);
            
            UniqueLevels = levels.ToArray();
            SetLegends();
        }

        /// <summary>
        /// Reads Token on every call, so calling it again after the token's settings change
        /// rebuilds the captions. A RepLevel below 20 is shown as its number, and 20 or more as
        /// Strings.All; with Compress true and RepLevel 2, the result is the Compression and On
        /// texts, then the Level text and "2".
        /// </summary>
        public void SetLegends()
        {
            CompressionState = string.Format("{0} {1}", Strings.Compression, (Token.Compress) ? Strings.On : Strings.Off);
            var strLevel = (Token.ReportSettings[4].RepLevel < 20) ? Token.ReportSettings[4].RepLevel.ToString() : Strings.All;
            LevelState = string.Format("{0} {1}", Strings.Level, strLevel);

            // Both captions are joined by a run of spaces into the one line bound through
            // CurrentSetting1.
            CurrentSetting1 = string.Format("{0}        {1}", CompressionState, LevelState);
        }


        #endregion Constructors
    }
}
