/*
 * Holds the captions and input for a screen where the user enters a user name and password to link
 * with fingerprint login. The constructor loads the instruction and label texts from resource
 * strings. UserName and Password start null until they are set.
 */
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class TieFingerprintToCredentialsViewModel : BaseViewModel
    {

        string _userName;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; OnPropertyChanged(nameof(UserName)); }
        }

        string _password;
        public string Password
        {
            get { return _password; }
            // The password is kept as a plain string field, like the other properties, and every
            // set raises a notification.
            set { _password = value; OnPropertyChanged(nameof(Password)); }
        }

        string _instructions;
        public string Instructions
        {
            get { return _instructions; }
            set { _instructions = value; OnPropertyChanged(nameof(Instructions)); }
        }

        string _labelEnterUserName;
        public string LabelEnterUserName
        {
            get { return _labelEnterUserName; }
            set { _labelEnterUserName = value; OnPropertyChanged(nameof(LabelEnterUserName)); }
        }

        string _labelEnterPassword;
        public string LabelEnterPassword
        {
            get { return _labelEnterPassword; }
            set { _labelEnterPassword = value; OnPropertyChanged(nameof(LabelEnterPassword)); }
        }

        string _labelSaveCredentials;
        public string LabelSaveCredentials
        {
            get { return _labelSaveCredentials; }
            set { _labelSaveCredentials = value; OnPropertyChanged(nameof(LabelSaveCredentials)); }
        }

        public TieFingerprintToCredentialsViewModel() : base()
        {
            Instructions = Strings.TieCredentialsAndTest;
            LabelEnterUserName = Strings.EnterUserName;
            LabelEnterPassword = Strings.EnterPassword;
            // This assigns the backing field directly, so unlike the other captions it raises no
            // PropertyChanged for LabelSaveCredentials. Readers still get the value through the
            // getter.
            _labelSaveCredentials = Strings.SaveCredentialsAndTestLogin;
        }
    }
}
