/*
 * Holds one display row of the report built from Rep4CancelledAsapsRowModel rows, copying each
 * model value into a text property for binding. Value setters raise a change notification only
 * when the value differs, and the Label properties return fixed localized captions.
 */
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;

namespace SyvaNix.ViewModels
{
    public class Rep4PossibleCancelledAsapRowViewModel : BaseViewModel
    {
        public Rep4PossibleCancelledAsapRowViewModel(Rep4CancelledAsapsRowModel row, Color backColor)
        {
            // Each name is trimmed, and a result of just a comma becomes Strings.DoNotRecognize;
            // Sponsor and LegOwner follow the same rule.
            Name = row.FName1.Trim();
            if (Name == ",") Name = Strings.DoNotRecognize;
            Sponsor = row.FName2.Trim();
            if (Sponsor == ",") Sponsor = Strings.DoNotRecognize;
            LegOwner = row.FName3.Trim();
            if (LegOwner == ",") LegOwner = Strings.DoNotRecognize;
            PinNumber = row.PinNumber.ToString();
            // Telephone is copied as given; no formatting or empty check happens here.
            Phone = row.Telephone;
            // LastSale is shown as given, with Strings.Last as its caption.
            LastOrderDate = row.LastSale;
            // Level is the text form for display; IntLevel keeps the number used to group and
            // order the level list.
            Level = row.DownLevel.ToString();
            IntLevel = row.DownLevel;
            BackColor = backColor;
        }

        public string LabelName { get { return Strings.Name; } }
        public string LabelSponsor { get { return Strings.Sponsor; } }
        public string LabelPinNumber { get { return Strings.PinNumberShort; } }
        public string LabelPhone { get { return Strings.TelephoneShort; } }
        public string LabelLastOrderDate { get { return Strings.Last; } }
        public string LabelLegOwner { get { return Strings.LegOwner; } }
        public string LabelLevel { get { return Strings.Level; } }

        private string _pinNumber;
        private string _phone;
        private string _lastOrderDate;
        private string _level;
        private int _intLevel;

        public string PinNumber { get { return _pinNumber; } set { if (value == _pinNumber) return; _pinNumber = value; OnPropertyChanged(); } }
        public string Phone { get { return _phone; } set { if (value == _phone) return; _phone = value; OnPropertyChanged(); } }
        public string LastOrderDate { get { return _lastOrderDate; } set { if (value == _lastOrderDate) return; _lastOrderDate = value; OnPropertyChanged(); } }
        public string Level { get { return _level; } set { if (value == _level) return; _level = value; OnPropertyChanged(); } }
        public int IntLevel { get { return _intLevel; } set { if (value == _intLevel) return; _intLevel = value; OnPropertyChanged(); } }
    }
}
