/*
 * Builds the report 7 (new qualifications) screen from a token and an array of row models. Each
 * row becomes a Rep7NewQualificationRowViewModel with an alternating background color and the
 * token's culture, and SetLegends then writes the captions. SetLegends reads Compress and
 * ReportSettings[6], so Token must be assigned first. Title, Data and CurrentSetting1 raise
 * PropertyChanged only when their value really changes.
 */
using System.Collections.ObjectModel;
using SyvaNix.Models;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class Rep7NewQualificationsViewModel : BaseViewModel
    {
        #region Variables

        private ObservableCollection<Rep7NewQualificationRowViewModel> _data;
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

        public ObservableCollection<Rep7NewQualificationRowViewModel> Data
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
        public Rep7NewQualificationsViewModel(RenveVoTokenModel token, Rep7NewQualificationsRowModel[] rows)
        {
            Token = token;
            Title = Strings.Menu7Title;
            SearchPlaceholder = Strings.SearchPlaceholder;

            CompressionState = "";
            LevelState = "";
            SortBy = "";

            // The field is set directly, so no change notification for Data is raised while the
            // rows are added.
            this._data = new ObservableCollection<Rep7NewQualificationRowViewModel>();
            int counter = 0;

            foreach (var row in rows)
            {
                // Row 0 gets EvenRowColor and row 1 gets OddRowColor, alternating through the
                // array; each row formats its QGV with token.CurCulture.
                _data.Add(
                    new Rep7NewQualificationRowViewModel(row, (counter++ % 2 == 0 ? EvenRowColor : OddRowColor),token.CurCulture));
            }
            SetLegends();
        }

        /// <summary>
        /// Both captions are computed, but only the compression caption goes into CurrentSetting1.
        /// LevelState shows RepLevel when it is under 20 and Strings.All at 20 or above.
        /// </summary>
        public void SetLegends()
        {
            CompressionState = string.Format("{0} {1}", Strings.Compression,
                (Token.Compress) ? Strings.On : Strings.Off);
            var strLevel = (Token.ReportSettings[6].RepLevel < 20)
                ? Token.ReportSettings[6].RepLevel.ToString()
                : Strings.All;
            LevelState = string.Format("{0} {1}", Strings.Level, strLevel);

            CurrentSetting1 = string.Format("{0}", CompressionState);
        }

        #endregion Constructors
    }
}
