/*
 * Turns one Rep5OnlyACustomerRowModel into a bindable row for the report 5 list, holding its
 * names, entry date, note, level and pin. The constructor cleans values on the way in: names are
 * trimmed and a lone comma becomes the localized "do not recognize" text, and a bracketed part of
 * the text info is wrapped in a localized sentence.
 */
using System;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;
using SyvaNix.Models;

namespace SyvaNix.ViewModels
{
    public class Rep5OnlyACustomerRowViewModel : BaseViewModel
    {
        private string _lastEntry;
        private string _note;
        private String _level;
        private int _intLevel;

        public string LabelName { get { return SyvaNix.ResourceFiles.Strings.Name; } }
        public string LabelSponsor { get { return SyvaNix.ResourceFiles.Strings.Sponsor; } }
        public string LabelEntry { get { return SyvaNix.ResourceFiles.Strings.Entry; } }
        public string LabelLegOwner { get { return SyvaNix.ResourceFiles.Strings.LegOwner; } }
        public string LabelLevel { get { return SyvaNix.ResourceFiles.Strings.Level; } }

        public string LastEntry
        {
            get { return _lastEntry; }
            set
            {
                // Setting the same value again returns early, so bound views get no redundant
                // PropertyChanged; every setter in the class follows this pattern.
                if (value == _lastEntry) return;
                _lastEntry = value;
                OnPropertyChanged();
            }
        }

        public string Note
        {
            get { return _note; }
            set
            {
                if (value == _note) return;
                _note = value;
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

        public Rep5OnlyACustomerRowViewModel() { }

        public Rep5OnlyACustomerRowViewModel(Rep5OnlyACustomerRowModel row, Color backColor) : this()
        {
            Name = row.FName1.Trim();
            // The comparison runs after trimming, so "  , " also becomes Strings.DoNotRecognize;
            // Sponsor and LegOwner below use the same rule.
            if (Name == ",")
            {
                Name = Strings.DoNotRecognize;
            }

            Sponsor = row.FName2.Trim();
            if (Sponsor == ",")
            {
                Sponsor = Strings.DoNotRecognize;
            }

            LegOwner = row.FName3.Trim();
            if (LegOwner == ",")
            {
                LegOwner = Strings.DoNotRecognize;
            }

            LastEntry = row.EntryDate;

            var textInfo = row.TextInfo;
            var textNote = "";
            // Only the first '[' and the first ']' are used: TextInfo "Paid [2 items] ok" gives
            // textNote "2 items", which goes into the Rep5AdditionalText format; text without both
            // brackets is shown unchanged.
            if (textInfo.Contains("[") && textInfo.Contains("]"))
            {
                textNote = textInfo.Substring(textInfo.IndexOf('[') + 1, (textInfo.IndexOf(']') - textInfo.IndexOf('[') - 1));
                Note = String.Format(SyvaNix.ResourceFiles.Strings.Rep5AdditionalText, textNote);
            }
            else
            {
                Note = row.TextInfo;
            }

            // Level is the display text, while IntLevel keeps the number that the report view
            // model groups and sorts by when it builds its level list.
            Level = row.DownLevel.ToString();
            IntLevel = row.DownLevel;
            Pin = row.PinNumber.ToString();

            BackColor = backColor;
        }
    }
}
