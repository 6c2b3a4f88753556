/*
 * Turns one top-sponsors report row into display text. Names are trimmed, with a lone comma
 * replaced, and the bonus flag becomes Strings.Y or Strings.N. When the OSRP text carries a
 * bracketed part, that part is placed into the Strings.Rep3AdditionalText format and passed
 * through the inherited FormatOsrp.
 */
using SyvaNix.Models;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;

namespace SyvaNix.ViewModels
{
    public class Rep3TopSponsorsRowViewModel : BaseViewModel
    {
        public Rep3TopSponsorsRowViewModel(Rep3TopSponsorsRowModel row, Color backColor)
        {
            Name = row.FName1.Trim();
            if (Name == ",") Name = Strings.DoNotRecognize;
            Sponsor = row.FName2.Trim();
            if (Sponsor == ",") Sponsor = Strings.DoNotRecognize;
            PinNumber = row.PinNumber.ToString();
            IsBonusQualified = row.IsBonusQualified ? Strings.Y : Strings.N;
            var textInfo = row.TextInfo;
            var additionalText = "";
            // Only text holding both brackets is rebuilt; anything else is shown unchanged.
            if (textInfo.Contains("[") && textInfo.Contains("]"))
            {
                // Takes the text between the first '[' and the first ']'; for "120 [8]" this is
                // "8".
                additionalText = textInfo.Substring(textInfo.IndexOf('[') + 1, textInfo.IndexOf(']') - textInfo.IndexOf('[') - 1);
                // The prefix runs up to the first " [", so the bracket is expected after a space;
                // "120 [8]" keeps "120" and appends the formatted "8".
                Osrp = textInfo.Substring(0, textInfo.IndexOf(" [")) + FormatOsrp(string.Format(Strings.Rep3AdditionalText, additionalText), false);
            }
            else
            {
                Osrp = row.TextInfo;
            }
            Level = row.DownLevel.ToString();
            IntLevel = row.DownLevel;
            BackColor = backColor;
        }

        public string LabelName { get { return Strings.Name; } }
        public string LabelSponsor { get { return Strings.Sponsor; } }
        public string LabelOsrp { get { return Strings.OSRP; } }
        public string LabelLevel { get { return Strings.Level; } }

        private string _osrp;
        private FormattedString _formattedOsrp;
        private string _level;
        private int _intLevel;
        private string _isBonusQualified;
        private string _pinNumber;

        public string Osrp { get { return _osrp; } set { if (value == _osrp) return; _osrp = value; OnPropertyChanged(); } }
        public string Level { get { return _level; } set { if (value == _level) return; _level = value; OnPropertyChanged(); } }
        public int IntLevel { get { return _intLevel; } set { if (value == _intLevel) return; _intLevel = value; OnPropertyChanged(); } }
        public string IsBonusQualified { get { return _isBonusQualified; } set { if (value == _isBonusQualified) return; _isBonusQualified = value; OnPropertyChanged(); } }
        public string PinNumber { get { return _pinNumber; } set { if (value == _pinNumber) return; _pinNumber = value; OnPropertyChanged(); } }
    }
}
