/*
 * Turns one Rep7NewQualificationsRowModel into a bindable row for the new-qualifications report,
 * exposing name, rank, upline diamond, formatted QGV, pin and the new-this-period and
 * new-last-period flags. The constructor replaces a lone comma in the name or upline diamond with
 * the localized "do not recognize" text, and it formats QGV with the culture it receives.
 */
using System;
using System.Globalization;
using SyvaNix.ResourceFiles;
using Xamarin.Forms;
using SyvaNix.Models;

namespace SyvaNix.ViewModels
{
    public class Rep7NewQualificationRowViewModel : BaseViewModel
    {
        private string _upDiamond;
        private string _mtdQgv;
        private bool _newLastMonth;
        private bool _newThisMonth;

        public string LabelName { get { return Strings.Name; } }
        public string LabelRank { get { return Strings.Rank; } }
        public string LabelUpDiamond { get { return Strings.UplineDiamondShort; } }
        public string LabelMtdqgv { get { return Strings.MtdQgv; } }


        public string UpDiamond
        {
            get { return _upDiamond; }
            set
            {
                if (value == _upDiamond) return;
                _upDiamond = value;
                OnPropertyChanged();
            }
        }

        public string Mtdqgv
        {
            get { return _mtdQgv; }
            set
            {
                if (value == _mtdQgv) return;
                _mtdQgv = value;
                OnPropertyChanged();
            }
        }

        public bool NewLastMonth
        {
            get { return _newLastMonth; }
            set
            {
                if (value == _newLastMonth) return;
                _newLastMonth = value;
                OnPropertyChanged();
            }
        }
        public bool NewThisMonth
        {
            get { return _newThisMonth; }
            set
            {
                if (value == _newThisMonth) return;
                _newThisMonth = value;
                OnPropertyChanged();
            }
        }

        public Rep7NewQualificationRowViewModel() { }

        public Rep7NewQualificationRowViewModel(Rep7NewQualificationsRowModel row, Color backColor, CultureInfo culture) : this()
        {
            Name = row.FName1.Trim();
            // Name is trimmed before the check, so " , " is also replaced with
            // Strings.DoNotRecognize.
            if (Name == ",")
            {
                Name = Strings.DoNotRecognize;
            }

            Rank = row.CurrentRank;
            // The period flags are copied as booleans, not turned into Y/N text like the ASAP
            // fields of the other reports.
            NewThisMonth = row.NewThisPeriod;
            NewLastMonth = row.NewLastPeriod;

            UpDiamond = row.UplineDiamond;
            // UpDiamond is compared without trimming, so only an exact "," is replaced here.
            if (UpDiamond == ",")
            {
                UpDiamond = Strings.DoNotRecognize;
            }

            // Only the text that FormatIp produces from Qgv with the given culture is kept; the
            // row stores no raw QGV number.
            Mtdqgv = FormatIp(row.Qgv, culture);
            Pin = row.PinNumber.ToString();

            BackColor = backColor;
        }
    }
}
