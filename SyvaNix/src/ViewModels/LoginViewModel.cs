/*
 * Backs the login screen with the credentials, request metadata and localized texts that the
 * screen binds to. UserName, Password, DeviceId, Version, Language and IpAddress carry no
 * attribute, so Newtonsoft.Json writes them when it serializes this object. Every label and
 * message property is marked JsonIgnore, which keeps display text out of that JSON. The
 * constructor fills fixed defaults and copies the current texts from the Strings resources. It
 * also chooses the fingerprint label from the saved settings.
 */
using Newtonsoft.Json;
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        /// <summary>
        /// Credentials entered by the user; both are part of the serialized data because neither
        /// property is marked JsonIgnore.
        /// </summary>
        private string _userName;
        private string _password;

        /// <summary>
        /// Request metadata; the constructor gives each one a default value.
        /// </summary>
        private string _deviceId;
        private string _version;
        private string _language;
        private string _ipAddress;

        /// <summary>
        /// Localized message and label texts; their properties are marked JsonIgnore, so they never
        /// reach the JSON form.
        /// </summary>
        private string _badLoginAttempt;
        private string _couldNotLogin;
        private string _badScan;
        private string _couldNotReadFingerprint;
        private string _tryAgain;
        private string _willEnterCredentials;
        private string _labelSetupFingerprintScanner;

        private string _labelWelcome;
        private string _labelEnterUserName;

        private string _labelRememberUserName;
        private string _labelEnterPassword;

        private string _labelPasswordVisibility;

        private string _buttonChoosePeriodToView;

        /// <summary>
        /// Like most setters in this class, this one raises OnPropertyChanged on every assignment,
        /// even when the value is unchanged, so bound views refresh on each set.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                OnPropertyChanged(nameof(Version));
            }
        }

        public string Language
        {
            get { return _language; }
            set
            {
                _language = value;
                OnPropertyChanged(nameof(Language));
            }
        }

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                _deviceId = value;
                OnPropertyChanged(nameof(DeviceId));
            }
        }

        /// <summary>
        /// Starts as an empty string, not null, so a serialized object contains an empty value
        /// rather than a null one.
        /// </summary>
        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                _ipAddress = value;
                OnPropertyChanged(nameof(IpAddress));
            }
        }

        /// <summary>
        /// JsonIgnore keeps this display text out of the serialized login data; the same applies to
        /// every property below that carries it.
        /// </summary>
        [JsonIgnore]
        public string LabelWelcome
        {
            get { return _labelWelcome; }
            set
            {
                _labelWelcome = value;
                OnPropertyChanged(nameof(LabelWelcome));
            }
        }

        [JsonIgnore]
        public string LabelEnterUserName
        {
            get { return _labelEnterUserName; }
            set
            {
                _labelEnterUserName = value;
                OnPropertyChanged(nameof(LabelEnterUserName));
            }
        }

        [JsonIgnore]
        public string LabelRememberUserName
        {
            get { return _labelRememberUserName; }
            set
            {
                _labelRememberUserName = value;
                OnPropertyChanged(nameof(LabelRememberUserName));
            }
        }

        [JsonIgnore]
        public string LabelEnterPassword
        {
            get { return _labelEnterPassword; }
            set
            {
                _labelEnterPassword = value;
                OnPropertyChanged(nameof(LabelEnterPassword));
            }
        }

        [JsonIgnore]
        public string LabelPasswordVisibility
        {
            get { return _labelPasswordVisibility; }
            set
            {
                _labelPasswordVisibility = value;
                OnPropertyChanged(nameof(LabelPasswordVisibility));
            }
        }

        /// <summary>
        /// Holds the login button caption; the constructor fills it from Strings.Login.
        /// </summary>
        [JsonIgnore]
        public string ButtonChoosePeriodToView
        {
            get { return _buttonChoosePeriodToView; }
            set
            {
                _buttonChoosePeriodToView = value;
                OnPropertyChanged(nameof(ButtonChoosePeriodToView));
            }
        }

        [JsonIgnore]
        public string BadLoginAttempt
        {
            get { return _badLoginAttempt; }
            set
            {
                _badLoginAttempt = value;
                OnPropertyChanged(nameof(BadLoginAttempt));
            }
        }

        [JsonIgnore]
        public string CouldNotLogin
        {
            get { return _couldNotLogin; }
            set
            {
                _couldNotLogin = value;
                OnPropertyChanged(nameof(CouldNotLogin));
            }
        }

        [JsonIgnore]
        public string BadScan
        {
            get { return _badScan; }
            set
            {
                _badScan = value;
                OnPropertyChanged(nameof(BadScan));
            }
        }

        [JsonIgnore]
        public string CouldNotReadFingerprint
        {
            get { return _couldNotReadFingerprint; }
            set
            {
                _couldNotReadFingerprint = value;
                OnPropertyChanged(nameof(CouldNotReadFingerprint));
            }
        }

        [JsonIgnore]
        public string TryAgain
        {
            get { return _tryAgain; }
            set
            {
                _tryAgain = value;
                OnPropertyChanged(nameof(TryAgain));
            }
        }

        [JsonIgnore]
        public string WillEnterCredentials
        {
            get { return _willEnterCredentials; }
            set
            {
                _willEnterCredentials = value;
                OnPropertyChanged(nameof(WillEnterCredentials));
            }
        }

        [JsonIgnore]
        public string LabelSetupFingerprintScanner
        {
            get { return _labelSetupFingerprintScanner; }
            set
            {
                _labelSetupFingerprintScanner = value;
                OnPropertyChanged(nameof(LabelSetupFingerprintScanner));
            }
        }

        /// <summary>
        /// Each property is set through its setter, so every one raises a change notification. The
        /// texts are copies of the Strings values at this moment; a later change of the resource
        /// culture has no effect until the properties are set again.
        /// </summary>
        public LoginViewModel()
        {
            DeviceId = "2";
            Version = "I1.0";
            Language = "en";
            // Empty here; nothing in this class fills it later.
            IpAddress = "";
            LabelWelcome = Strings.Welcome;
            LabelEnterUserName = Strings.EnterUserName;
            LabelRememberUserName = Strings.RememberUserName;
            LabelEnterPassword = Strings.EnterPassword;
            LabelPasswordVisibility = Strings.PasswordVisibility;
            ButtonChoosePeriodToView = Strings.Login;
            LabelSetupFingerprintScanner = Strings.SetupFingerprintScanner;
            BadLoginAttempt = Strings.BadLoginAttempt;
            CouldNotLogin = Strings.CouldNotLogin;
            BadScan = Strings.BadScan;
            CouldNotReadFingerprint = Strings.CouldNotReadFingerprint;
            WillEnterCredentials = Strings.WillEnterCredentials;
            // Replaces the value assigned a few lines above. The "stop using" text is chosen only
            // when the scanner setting is on and the saved user name and saved password are both
            // non-blank. For example, with the setting on and a blank saved password, the setup
            // text is shown.
            LabelSetupFingerprintScanner = Helpers.Settings.UseFingerprintScanner && !string.IsNullOrWhiteSpace(Helpers.Settings.SavedUserName) && !string.IsNullOrWhiteSpace(Helpers.Settings.SavedPassword) ? Strings.StopUsingFingerprintScanner : Strings.SetupFingerprintScanner;
            TryAgain = Strings.TryAgain;
        }
    }
}
