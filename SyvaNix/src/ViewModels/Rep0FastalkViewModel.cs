/*
 * Builds the bindable rows of a report from Rep0FastalkRowModel records. Each row keeps the
 * record's actual and compressed values as text. Its display name comes from the record's level
 * code: known codes map to localized labels, and any other code becomes a level prefix plus the
 * raw code. The report view model wraps the rows in a collection with alternating colours and sets
 * its localized titles and disclaimer.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SyvaNix.Models;
using Xamarin.Forms;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class Rep0RowViewModel : BaseViewModel
    {
        private string _actual;
        private string _compressed;

        public string Actual
        {
            get { return _actual; }
            set
            {
                if (value == _actual) return;
                _actual = value;
                OnPropertyChanged(nameof(Actual));
            }
        }

        public string Compressed
        {
            get { return _compressed; }
            set
            {
                if (value == _compressed) return;
                _compressed = value;
                OnPropertyChanged(nameof(Compressed));
            }
        }

        public Rep0RowViewModel(Rep0FastalkRowModel data, Color backColor)
        {
            Actual = data.ValActual;
            Compressed = data.ValCompressed;
            // The level code is lowercased before matching, so "QLC", "Qlc" and "qlc" all map to
            // Strings.QLC.
            switch (data.LevelStr.ToLower())
            {
                case "pv":
                    Name = Strings.Pv;
                    break;
                case "qlc":
                    Name = Strings.QLC;
                    break;
                case "bronze":
                    Name = Strings.BronzeLegs;
                    break;
                case "diamond":
                    Name = Strings.DiamondLegs;
                    break;
                case "qgv":
                    Name = Strings.QGV;
                    break;
                case "lvl1-3":
                    Name = Strings.LVL1To3;
                    break;
                case "total":
                    Name = Strings.Total;
                    break;
                default:
                    // Any other code keeps its original casing after the short level label and a
                    // space; for example, "4" is shown as the LevelShort text followed by " 4".
                    Name = $"{Strings.LevelShort} {data.LevelStr}";
                    break;
            }
            BackColor = backColor;
        }
    }

    public class Rep0FastalkViewModel : BaseViewModel
    {
        private ObservableCollection<Rep0RowViewModel> _data;
        private string _title;
        private string _compressed;
        private string _actual;
        private string _disclaimer;

        public ObservableCollection<Rep0RowViewModel> Data
        {
            get { return _data; }
            set
            {
                if (value == _data) return;
                _data = value;
                OnPropertyChanged(nameof(Data));
            }
        }

        public List<Rep0RowViewModel> OriginalData { get; set; }

        public string Title
        {
            get { return _title; }
            set
            {
                if (value == _title) return;
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public string CompressedTitle
        {
            get { return _compressed; }
            set
            {
                if (value == _compressed) return;
                _compressed = value;
                OnPropertyChanged(nameof(CompressedTitle));
            }
        }

        public string ActualTitle
        {
            get { return _actual; }
            set
            {
                if (value == _actual) return;
                _actual = value;
                OnPropertyChanged(nameof(ActualTitle));
            }
        }

        public string Disclaimer
        {
            get { return _disclaimer; }
            set
            {
                // The assigned value must be non-null, because Equals is called on the incoming
                // value; the other setters compare with == instead.
                if (value.Equals(_disclaimer)) return;
                _disclaimer = value;
                OnPropertyChanged(nameof(Disclaimer));
            }
        }

        public Rep0FastalkViewModel(IEnumerable<Rep0FastalkRowModel> rows)
        {
            // A null rows argument produces an empty Data collection rather than an exception.
            _data = new ObservableCollection<Rep0RowViewModel>();
            var count = 0;
            if (rows != null)
            {
                foreach (var row in rows)
                {
                    // count starts at zero, so the first, third and fifth rows get EvenRowColor
                    // and the rest get OddRowColor.
                    _data.Add(new Rep0RowViewModel(row, count++ % 2 == 0 ? EvenRowColor : OddRowColor));
                }
            }
            // The titles and disclaimer go through their setters, so each one notifies once; the
            // Disclaimer setter receives a non-null value only if Strings.Disclaimer is non-null.
            CompressedTitle = Strings.Compressed;
            ActualTitle = Strings.Actual;
            Title = Strings.Fastalk;
            Disclaimer = Strings.Disclaimer;
        }
    }
}
