/*
 * Turns one Rep6NewPartnersRowModel into a bindable row for the new-partners report, exposing
 * name, sponsor, personal volume, level, pin and the ASAP flag. The constructor trims the names
 * and replaces a lone comma with the localized "do not recognize" text. It also formats the volume
 * with the culture it is given. Label properties supply the localized column captions, and every
 * setter skips notification when the value is unchanged.
 */
using System;
using System.Globalization;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;
using SyvaNix.Models;

namespace SyvaNix.ViewModels
{
    public class Rep6NewPartnerRowViewModel : BaseViewModel
    {
        private string _pV;
        private string _level;
        private string _asap;
        private decimal _personalVolume;
        private int _intLevel;

        public string LabelName { get { return Strings.Name; } }
        public string LabelSponsor { get { return Strings.Sponsor; } }
        public string LabelPv { get { return Strings.Pv; } }
        public string LabelAsap { get { return Strings.Asap; } }
        public string LabelLevel { get { return Strings.Level; } }

        public string Pv
        {
            get { return _pV; }
            set
            {
                if (value == _pV) return;
                _pV = value;
                OnPropertyChanged();
            }
        }

        public string Level
        {
            get { return _level; }
            set
            {
                if (value == _level) return;
                _level = value;
                OnPropertyChanged();
            }
        }
        public int IntLevel
        {
            get { return _intLevel; }
            set
            {
                if (value == _intLevel) return;
                _intLevel = value;
                OnPropertyChanged();
            }
        }

        public string Asap
        {
            get { return _asap; }
            set
            {
                if (value == _asap) return;
                _asap = value;
                OnPropertyChanged();
            }
        }
        public decimal PersonalVolume
        {
            get { return _personalVolume; }
            set
            {
                if (value == _personalVolume) return;
                _personalVolume = value;
                OnPropertyChanged();
            }
        }

        public Rep6NewPartnerRowViewModel() { }

        /// <summary>
        /// The culture comes from the parent view model, which passes token.CurCulture, so Pv is
        /// formatted to match the token's culture.
        /// </summary>
        public Rep6NewPartnerRowViewModel(Rep6NewPartnersRowModel row, Color backColor, CultureInfo culture) : this()
        {
            Name = row.FName1.Trim();
            // The check runs on the trimmed text, so " , " is also replaced with
            // Strings.DoNotRecognize.
            if (Name == ",")
            {
                Name = Strings.DoNotRecognize;
            }

            Sponsor = row.FName2.Trim();
            if (Sponsor == ",")
            {
                Sponsor = Strings.DoNotRecognize;
            }

            // PersonalVolume keeps the raw decimal, and Pv holds the text from FormatIp. In the
            // same way, Level and IntLevel keep text and numeric forms of DownLvl; the parent
            // groups its level list by the number.
            PersonalVolume = row.Ip;
            Pv = FormatIp(row.Ip, culture);
            Level = row.DownLvl.ToString();
            IntLevel = row.DownLvl;
            Pin = row.PinNumber.ToString();
            // IsAsap true shows Strings.Y and false shows Strings.N.
            Asap = row.IsAsap ? Strings.Y : Strings.N;

            BackColor = backColor;
        }
    }
}
