/*
 * Turns an array of period strings into two bindable views. Each string is expected to start with
 * a four-digit year followed by a two-digit month, such as "202403". The first view is a flat list
 * of rows with alternating background colours. The second is a grouping of localized month entries
 * under each year, built by ParsePeriods after the flat list. Row colours and BackColor come from
 * BaseViewModel.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SyvaNix.Models;
using Xamarin.Forms;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class PeriodRowViewModel : BaseViewModel
    {
        private string _period;

        public string Period
        {
            get { return _period; }
            set
            {
                if (value == _period) return;
                _period = value;
                OnPropertyChanged(nameof(Period));
            }
        }

        public PeriodRowViewModel(string period, Color backColor)
        {
            // Prefixes two spaces to the display text; for example, "202403" is shown as "
            // 202403".
            Period = $"  {period}";
            BackColor = backColor;
        }
    }

    public class PeriodViewModel : BaseViewModel
    {
        private ObservableCollection<PeriodRowViewModel> _data;
        private ObservableCollection<MonthGroupClass> _months;

        public ObservableCollection<PeriodRowViewModel> Data
        {
            get { return _data; }
            set
            {
                if (value == _data) return;
                _data = value;
                OnPropertyChanged(nameof(Data));
            }
        }

        /// <summary>
        /// This setter raises no change notification; the constructor assigns it before
        /// ParsePeriods adds the groups.
        /// </summary>
        public ObservableCollection<MonthGroupClass> Months
        {
            get { return _months; }
            set
            {
                _months = value;
            }
        }

        public string LabelHeader { get; set; }

        public PeriodViewModel(string[] rows)
        {
            // Fills the backing field directly, so no Data notification is raised while the view
            // model is being built.
            _data = new ObservableCollection<PeriodRowViewModel>();
            var ct = 0;
            foreach (var row in rows)
            {
                // ct counts rows from zero, so rows 0, 2 and 4 get EvenRowColor and rows 1 and 3
                // get OddRowColor.
                Data.Add(new PeriodRowViewModel(row, ct++ % 2 == 0 ? EvenRowColor : OddRowColor));
            }
            LabelHeader = Strings.ButtonChoosePeriodToView;
            Months = new ObservableCollection<MonthGroupClass>();
            ParsePeriods(rows);
        }

        /// <summary>
        /// Each row must have at least six characters. Substring(0, 4) and Substring(4, 2) throw
        /// ArgumentOutOfRangeException on shorter strings.
        /// </summary>
        private void ParsePeriods(string[] rows)
        {
            // Distinct keeps years in the order they first appear; for example, rows 202401,
            // 202312 and 202402 give the group 2024 first, then 2023.
            foreach (var year in rows.Select(r => r.Substring(0, 4)).Distinct())
            {
                // Group header: the full year plus its last two digits, for example "2024" with
                // the short name "24".
                var mo = new MonthGroupClass { LongName = year, ShortName = year.Substring(2, 2) };
                // Each child first holds only the two-digit month. StartsWith(year) collects every
                // row of that year in input order, so a duplicate period gives a duplicate month.
                mo.AddRange(rows.Where(r => r.StartsWith(year)).Select(r => new MonthGroupClass { LongName = r.Substring(4, 2) }));
                for (var i = 0; i < mo.Count; i++)
                {
                    // Swaps each month code for its localized name and the full six-character
                    // period; for example, "03" under 2024 becomes March with Period "202403". A
                    // code outside 01 to 12 leaves the child unchanged and without a Period.
                    switch (mo[i].LongName)
                    {
                        case "01":
                            mo[i] = new MonthGroupClass { LongName = Strings.January, Period = year + mo[i].LongName };
                            break;
                        case "02":
                            mo[i] = new MonthGroupClass { LongName = Strings.February, Period = year + mo[i].LongName };
                            break;
                        case "03":
                            mo[i] = new MonthGroupClass { LongName = Strings.March, Period = year + mo[i].LongName };
                            break;
                        case "04":
                            mo[i] = new MonthGroupClass { LongName = Strings.April, Period = year + mo[i].LongName };
                            break;
                        case "05":
                            mo[i] = new MonthGroupClass { LongName = Strings.May, Period = year + mo[i].LongName };
                            break;
                        case "06":
                            mo[i] = new MonthGroupClass { LongName = Strings.June, Period = year + mo[i].LongName };
                            break;
                        case "07":
                            mo[i] = new MonthGroupClass { LongName = Strings.July, Period = year + mo[i].LongName };
                            break;
                        case "08":
                            mo[i] = new MonthGroupClass { LongName = Strings.August, Period = year + mo[i].LongName };
                            break;
                        case "09":
                            mo[i] = new MonthGroupClass { LongName = Strings.September, Period = year + mo[i].LongName };
                            break;
                        case "10":
                            mo[i] = new MonthGroupClass { LongName = Strings.October, Period = year + mo[i].LongName };
                            break;
                        case "11":
                            mo[i] = new MonthGroupClass { LongName = Strings.November, Period = year + mo[i].LongName };
                            break;
                        case "12":
                            mo[i] = new MonthGroupClass { LongName = Strings.December, Period = year + mo[i].LongName };
                            break;
                    }
                }
                Months.Add(mo);
            }
        }
    }
}
