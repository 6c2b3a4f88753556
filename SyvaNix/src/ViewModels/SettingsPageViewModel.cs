/*
 * Exposes the settings page as bindable properties: localized captions for the page, its sections
 * and the done button, plus three toggles for usage tracking, fingerprint login and maps. The
 * constructor fills the captions from the resource strings and copies the current stored values
 * from the Settings helper into the toggles. Each setter in this class only stores the value and
 * raises a change notification. None of them writes back to the Settings helper.
 */
using SyvaNix.ResourceFiles;
using Plugin.Settings;
using Xamarin.Forms;
using SyvaNix.Helpers;


namespace SyvaNix.ViewModels
{
    public class SettingsPageViewModel : BaseViewModel
    {
        string _pageTitle;
        public string PageTitle
        {
            get { return _pageTitle; }
            set { _pageTitle = value; OnPropertyChanged(nameof(PageTitle)); }
        }

        string _personalSectionTitle;
        public string PersonalSectionTitle
        {
            get { return _personalSectionTitle; }
            set { _personalSectionTitle = value; OnPropertyChanged(nameof(PersonalSectionTitle)); }
        }

        string _allowUsageTrackingText;
        public string AllowUsageTrackingText
        {
            get { return _allowUsageTrackingText; }
            set { _allowUsageTrackingText = value; OnPropertyChanged(nameof(AllowUsageTrackingText)); }
        }

        string _securitySectionTitle;
        public string SecuritySectionTitle
        {
            get { return _securitySectionTitle; }
            set { _securitySectionTitle = value; OnPropertyChanged(nameof(SecuritySectionTitle)); }
        }

        string _mappingSectionTitle;
        public string MappingSectionTitle
        {
            get { return _mappingSectionTitle; }
            set { _mappingSectionTitle = value; }
        }

        string _useFingerprintText;
        public string UseFingerprintText
        {
            get { return _useFingerprintText; }
            set { _useFingerprintText = value; OnPropertyChanged(nameof(UseFingerprintText)); }
        }

        string _doneButtonText;
        public string DoneButtonText
        {
            get { return _doneButtonText; }
            set { _doneButtonText = value; OnPropertyChanged(nameof(DoneButtonText)); }
        }

        /// <summary>
        /// Starts from Settings.SendUsageStatistics. The property and setting names differ, so a
        /// view must bind to AllowUsageTracking.
        /// </summary>
        bool _allowUsageTracking;
        public bool AllowUsageTracking
        {
            get { return _allowUsageTracking; }
            set { _allowUsageTracking = value; OnPropertyChanged(nameof(AllowUsageTracking)); }
        }

        /// <summary>
        /// Starts from Settings.UseFingerprintScanner, which has the same name on both sides.
        /// </summary>
        bool _useFingerprintScanner;
        public bool UseFingerprintScanner
        {
            get { return _useFingerprintScanner; }
            set { _useFingerprintScanner = value; OnPropertyChanged(nameof(UseFingerprintScanner)); }
        }

        /// <summary>
        /// Starts from Settings.UseMapsWhenAvailable, read once at construction.
        /// </summary>
        bool _useMaps;
        public bool UseMaps
        {
            get { return _useMaps; }
            set { _useMaps = value; OnPropertyChanged(nameof(UseMaps)); }
        }

        string _mappingTitle;
        public string MappingTitle
        {
            get { return _mappingTitle; }
            set { _mappingTitle = value; OnPropertyChanged(nameof(MappingTitle)); }
        }

        string _useMappingText;
        public string UseMappingText
        {
            get { return _useMappingText; }
            set { _useMappingText = value; OnPropertyChanged(nameof(UseMappingText)); }
        }

        /// <summary>
        /// The captions and toggles are independent, so their order does not matter. Each is read
        /// once here, so later changes to the resource strings or stored settings show up only in a
        /// new instance.
        /// </summary>
        public SettingsPageViewModel()
        {
            PageTitle = Strings.SettingsPageTitle;
            PersonalSectionTitle = Strings.SettingsPersonalSectionTitle;
            AllowUsageTrackingText = Strings.SettingsAllowUsageTrackingText;
            SecuritySectionTitle = Strings.SettingsSecuritySectionTitle;
            UseFingerprintText = Strings.SettingsUseFingerprintText;
            MappingSectionTitle = Strings.SettingsMappingSectionTitle;
            UseMappingText = Strings.SettingsUseMappingText;
            DoneButtonText = Strings.DoneButtonText;

            // This is a snapshot of the stored preferences. Toggling these properties changes only
            // the fields of this instance.
            AllowUsageTracking = SyvaNix.Helpers.Settings.SendUsageStatistics;
            UseFingerprintScanner = SyvaNix.Helpers.Settings.UseFingerprintScanner;
            UseMaps = SyvaNix.Helpers.Settings.UseMapsWhenAvailable;
        }
    }
} 
