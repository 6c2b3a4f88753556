/*
 * Builds the report 6 (new partners) screen from a token and row models. Rows are wrapped with
 * alternating colors and the token's culture, the distinct levels fill a picker list, and
 * SetLegends writes the captions from ReportSettings[5]. Unlike report 5, only the level caption
 * goes into CurrentSetting1, although the compression caption is still computed. Token is set
 * first because SetLegends reads it. Title, Data and CurrentSetting1 notify bound views only on a
 * real change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class Rep6NewPartnerViewModel : BaseViewModel
    {
        #region Variables

        private ObservableCollection<Rep6NewPartnerRowViewModel> _data;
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



        public ObservableCollection<Rep6NewPartnerRowViewModel> Data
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
        public Rep6NewPartnerViewModel(RenveVoTokenModel token, IEnumerable<Rep6NewPartnersRowModel> rows)
        {
            Token = token;
            Title = Strings.Menu6Title;
            SearchPlaceholder = Strings.SearchPlaceholder;

            CompressionState = "";
            LevelState = "";
            SortBy = "";

            // Filling the field directly means no PropertyChanged for Data is raised during
            // construction.
            this._data = new ObservableCollection<Rep6NewPartnerRowViewModel>();
            int counter = 0;

            foreach (var row in rows)
            {
                // Each row gets token.CurCulture for number formatting; the first row takes
                // EvenRowColor, and the colors then alternate.
                _data.Add(
                    new Rep6NewPartnerRowViewModel(row, (counter++ % 2 == 0 ? EvenRowColor : OddRowColor),token.CurCulture));
            }

            // DATOS PARA PICKERS
            var levels = _data.GroupBy(d => d.IntLevel)
                            .Select(d => d.First())
                            .OrderBy(d => d.IntLevel)
                            .Select(model => model.IntLevel.ToString()).ToList();
            // Levels are ordered as numbers rather than text, then Strings.All is placed at both
            // ends: levels 2, 1, 2 give [All, 1, 2, All].
            levels.Add(Strings.All);

            levels.Insert(0, Strings.All);

            UniqueLevels = levels.ToArray();
            SetLegends();
        }

        /// <summary>
        /// The level caption shows RepLevel when it is below 20 and Strings.All otherwise. Because
        /// the method reads Token on each call, calling it again after the settings change
        /// refreshes CurrentSetting1.
        /// </summary>
        public void SetLegends()
        {
            CompressionState = string.Format("{0} {1}", Strings.Compression, (Token.Compress) ? Strings.On : Strings.Off);
            var strLevel = (Token.ReportSettings[5].RepLevel < 20) ? Token.ReportSettings[5].RepLevel.ToString() : Strings.All;
            LevelState = string.Format("{0} {1}", Strings.Level, strLevel);

            CurrentSetting1 = string.Format("{0}", LevelState);
        }

        #endregion Constructors
    }
}
