/*
 * Supplies three localized texts for a fingerprint verification screen. They are loaded from
 * Strings in the constructor and exposed as properties that raise PropertyChanged when assigned a
 * different value. A view reads them by binding, and nothing here performs a scan.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SyvaNix.Annotations;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class VerifyFingerprintRegisteredViewModel : INotifyPropertyChanged
    {
        private string _mainText;
        private string _startTest;
        private string _beginFingerPrintScanText;

        public string MainText
        {
            get { return _mainText; }
            set
            {
                // Equals is called on the incoming value, giving ordinal string comparison, and an
                // identical text returns early without notifying.
                if (value.Equals(_mainText)) return;
                _mainText = value;
                OnPropertyChanged();
            }
        }

        public string StartTest
        {
            get { return _startTest; }
            set
            {
                if (value.Equals(StartTest)) return;
                _startTest = value;
                OnPropertyChanged();
            }
        }

        public string BeginFingerPrintScanText
        {
            get { return _beginFingerPrintScanText; }
            set
            {
                if (value.Equals(_beginFingerPrintScanText)) return;
                _beginFingerPrintScanText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each assignment goes through its setter and so calls OnPropertyChanged, but no handler
        /// can be subscribed before the constructor returns.
        /// </summary>
        public VerifyFingerprintRegisteredViewModel()
        {
            StartTest = Strings.BeginFingerPrintTest;
            MainText = Strings.VerifyFingerPrintRead;
            BeginFingerPrintScanText = Strings.ScanYourFingerprint;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
