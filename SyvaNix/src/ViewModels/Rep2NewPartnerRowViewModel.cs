/*
 * Holds one display row of the new-partner report. The second constructor copies a
 * Rep2NewPartnerRowModel into text properties, and the parameterless one sets every field to an
 * empty string and level 0. Each value setter raises a change notification only when the value
 * differs, and the Label properties return fixed localized captions.
 */
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;

namespace SyvaNix.ViewModels
{
    public class Rep2NewPartnerRowViewModel : BaseViewModel
    {
        /// <summary>
        /// IntLevel already defaults to 0, so assigning 0 here raises no notification.
        /// </summary>
        public Rep2NewPartnerRowViewModel()
        {
            Name = "";
            Sponsor = "";
            LegOwner = "";
            PinNumber = "";
            Phone = "";
            EntryDate = "";
            Level = "";
            IntLevel = 0;
        }

        public Rep2NewPartnerRowViewModel(Rep2NewPartnerRowModel row, Color backColor)
        {
            // Names are trimmed, and one that is just a comma after trimming is replaced by
            // Strings.DoNotRecognize; Sponsor and LegOwner follow the same rule.
            Name = row.FName1.Trim();
            if (Name == ",") Name = Strings.DoNotRecognize;
            Sponsor = row.FName2.Trim();
            if (Sponsor == ",") Sponsor = Strings.DoNotRecognize;
            LegOwner = row.FName3.Trim();
            if (LegOwner == ",") LegOwner = Strings.DoNotRecognize;
            PinNumber = row.PinNumber.ToString();
            Phone = row.Telephone;
            EntryDate = row.EntryDate;
            // The level is kept twice: Level as text for display, and IntLevel as a number that
            // the report view model groups and sorts on.
            Level = row.DownLevel.ToString();
            IntLevel = row.DownLevel;
            BackColor = backColor;
        }

        public string LabelName { get { return Strings.Name; } }
        public string LabelSponsor { get { return Strings.Sponsor; } }
        public string LabelLegOwner { get { return Strings.LegOwner; } }
        public string LabelPinNumber { get { return Strings.PinNumberShort; } }
        public string LabelPhone { get { return Strings.TelephoneShort; } }
        public string LabelEntryDate { get { return Strings.Entry; } }
        public string LabelLevel { get { return Strings.Level; } }

        private string _pinNumber;
        private string _phone;
        private string _entryDate;
        private string _level;
        private int _intLevel;

        public string PinNumber { get { return _pinNumber; } set { if (value == _pinNumber) return; _pinNumber = value; OnPropertyChanged(); } }
        public string Phone { get { return _phone; } set { if (value == _phone) return; _phone = value; OnPropertyChanged(); } }
        public string EntryDate { get { return _entryDate; } set { if (value == _entryDate) return; _entryDate = value; OnPropertyChanged(); } }
        public string Level { get { return _level; } set { if (value == _level) return; _level = value; OnPropertyChanged(); } }
        public int IntLevel { get { return _intLevel; } set { if (value == _intLevel) return; _intLevel = value; OnPropertyChanged(); } }
    }
}
