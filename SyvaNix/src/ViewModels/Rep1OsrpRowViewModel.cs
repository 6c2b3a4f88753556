/*
 * Represents one display row of a report listing a person, their sponsor and leg owner, an OSRP
 * text, a downline level and a pin number. One constructor takes the values directly as strings.
 * The other maps a Rep1OsrpRowModel record and also stores the column captions supplied by the
 * caller. Both constructors keep the level as text in Level and as a number in IntLevel.
 */
using SyvaNix.Helpers;
using SyvaNix.Models;
using Xamarin.Forms;

namespace SyvaNix.ViewModels
{
    public class Rep1OsrpRowViewModel : BaseViewModel
    {
        private string _osrp;
        private string _level;
        private int _intLevel;
        private int _pinNumber;

        /// <summary>
        /// Column captions given by the caller; these are plain auto-properties and raise no change
        /// notification.
        /// </summary>
        public string LabelName { get; set; }

        public string LabelSponsor { get; set; }

        public string LabelLegOwner { get; set; }

        public string LabelOsrp { get; set; }

        public string LabelLevel { get; set; }

        public int PinNumber
        {
            get { return _pinNumber; }
            set
            {
                if (value == _pinNumber) return;
                _pinNumber = value;
                OnPropertyChanged(nameof(PinNumber));
            }
        }

        public string Osrp
        {
            get { return _osrp; }
            set
            {
                if (value == _osrp) return;
                _osrp = value;
                OnPropertyChanged(nameof(Osrp));
            }
        }

        public string Level
        {
            get { return _level; }
            set
            {
                if (value == _level) return;
                _level = value;
                OnPropertyChanged(nameof(Level));
            }
        }

        public int IntLevel
        {
            get { return _intLevel; }
            set
            {
                if (value == _intLevel) return;
                _intLevel = value;
                OnPropertyChanged(nameof(IntLevel));
            }
        }

        public Rep1OsrpRowViewModel(string name, string sponsor, string legOwner, string osrp, string level, Color backColor)
        {
            Name = name;
            Sponsor = sponsor;
            LegOwner = legOwner;
            Osrp = osrp;
            Level = level;
            // Level must be an integer string: int.Parse throws FormatException for input such as
            // "" or "3a". IntLevel keeps the numeric form alongside the text.
            IntLevel = int.Parse(Level);
            BackColor = backColor;
        }

        public Rep1OsrpRowViewModel(Rep1OsrpRowModel row, Color backColor, string lblName, string lblSponsor, string lblLegOwner, string lblOsrp, string lblLevel)
        {
            LabelLegOwner = lblLegOwner;
            LabelLevel = lblLevel;
            LabelName = lblName;
            LabelSponsor = lblSponsor;
            LabelOsrp = lblOsrp;
            // A name that trims to a lone comma is replaced by the DoNotRecognize text; for
            // example, " , " becomes that text. Sponsor and LegOwner follow the same rule.
            Name = row.FName1.Trim();
            if (Name == ",") Name = ResourceFiles.Strings.DoNotRecognize;
            Sponsor = row.FName2.Trim();
            if (Sponsor == ",") Sponsor = ResourceFiles.Strings.DoNotRecognize;
            LegOwner = row.FName3.Trim();
            if (LegOwner == ",") LegOwner = ResourceFiles.Strings.DoNotRecognize;
            // The displayed OSRP text is the result of FormatOsrp applied to the record's Note,
            // with false as the second argument.
            Osrp = FormatOsrp(row.Note, false);
            // The text and the numeric level come from the same DownLevel, so they always match;
            // for example, 3 gives "3" and 3.
            Level = System.Convert.ToString(row.DownLevel);
            IntLevel = row.DownLevel;
            BackColor = backColor;
            PinNumber = row.PinNumber;
        }
    }
}
