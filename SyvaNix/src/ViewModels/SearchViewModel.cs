/*
 * Builds the model for a search screen with one row per field name, colored in alternating
 * stripes, where each row's image name marks whether it is checked. The captions come from
 * localized resource strings. ClearAllChecks resets every row's image name so bound rows refresh.
 */
using SyvaNix.ResourceFiles;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SyvaNix.ViewModels
{
    public class SearchRowViewModel : BaseViewModel
    {
        string _imageName;
        public string ImageName
        {
            get
            {
                return _imageName;
            }

            set
            {
                // An unchanged value returns early, so repeated clears raise no extra
                // PropertyChanged events.
                if (value == _imageName)
                {
                    return;
                }
                _imageName = value;
                OnPropertyChanged(nameof(ImageName));
            }
        }
    }

    public class SearchViewModel : BaseViewModel
    {
        public ObservableCollection<SearchRowViewModel> Rows;

        string _searchCriteria;
        public string SearchCriteria
        {
            get
            {
                return _searchCriteria;
            }

            set
            {
                _searchCriteria = value;
                OnPropertyChanged(nameof(SearchCriteria));
            }
        }

        string _searchTheCheckedField;
        public string SearchTheCheckedField
        {
            get
            {
                return _searchTheCheckedField;
            }

            set
            {
                _searchTheCheckedField = value;
                OnPropertyChanged(nameof(SearchTheCheckedField));
            }
        }

        public string Sort
        {
            get
            {
                return SyvaNix.ResourceFiles.Strings.Sort;
            }
        }

        public SearchViewModel(IEnumerable<string> fieldNames
            ) : base()
        {
            SearchCriteria = SyvaNix.ResourceFiles.Strings.SearchCriteria;
            SearchTheCheckedField = SyvaNix.ResourceFiles.Strings.SearchTheCheckedField;

            Rows = new ObservableCollection<SearchRowViewModel>();
            // Row counter for the stripes. Three names get EvenRowColor, OddRowColor,
            // EvenRowColor, because i++ yields 0, 1 and 2 before it increments.
            int i = 0;
            foreach (string name in fieldNames)
            {
                // Name and BackColor are inherited members, since this class declares only
                // ImageName. Each row starts with a null image name.
                Rows.Add(new SearchRowViewModel()
                {
                    Name = name,
                    BackColor = i++ % 2 == 0 ? EvenRowColor : OddRowColor,
                    ImageName = null,
                });
            }
        }

        public void ClearAllChecks()
        {
            foreach (SearchRowViewModel searchRow in Rows)
            {
                // The empty string differs from the initial null, so the first clear notifies
                // every row. Later clears hit the equality check and do nothing.
                searchRow.ImageName = "";
            }
        }
    }
}
