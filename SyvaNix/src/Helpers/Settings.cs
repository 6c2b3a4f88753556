using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace SyvaNix.Helpers
{
	/// <summary>
	/// Typed wrappers over the Plugin.Settings store. Each property reads and writes its own
	/// literal key.
	/// </summary>
	public static class Settings
	{
		private const bool NewInstallAskedPrivacyDefault = false;

		private const bool PerformedInitialSetupDefault = false;

		private const bool SendUsageStatisticsDefault = false;

		private const bool ShouldSaveUserNameDefault = false;

		private const bool UseFingerprintScannerDefault = false;

		private const bool UseMapsWhenAvailableDefault = true;

		private const string NewInstallAskedPrivacyKey = "NewInstallAskedPrivacyKey";

		private const string PerformedInitialSetupKey = "PerformedInitialSetupKey";

		private const string SavedPasswordDefault = "";

		private const string SavedPasswordKey = "SavedPasswordKey";

		private const string SavedUserNameDefault = "";

		private const string SavedUserNameKey = "SavedUserName_key";

		private const string SendUsageStatisticsKey = "SendUsageStatisticsKey";

		private const string ShouldSaveUserNameKey = "ShouldSaveUserName_key";

		private const string UseFingerprintScannerKey = "UseFingerprintScanner_key";

		private const string UseMapsWhenAvailableKey = "UseMapsWhenAvailableKey";

		/// <summary>
		/// The getters and setters use these key strings written out again rather than the
		/// constants, so a rename must change both places.
		/// </summary>
		private const string MainSettingsKey = "MainSettings_key";

		private const string MainSettingsDefault = "";

		private static ISettings AppSettings
		{
			get
			{
				return CrossSettings.Current;
			}
		}

		/// <summary>
		/// Holds the JSON for the report sort settings written by RenveVoTokenModel.SaveSettings.
		/// Empty means none has been saved.
		/// </summary>
		public static string MainSettings
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<string>("MainSettings_key", "", null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<string>("MainSettings_key", value, null);
			}
		}

		public static bool NewInstallAskedPrivacy
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<bool>("NewInstallAskedPrivacyKey", false, null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<bool>("NewInstallAskedPrivacyKey", value, null);
			}
		}

		public static bool PerformedInitialSetup
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<bool>("PerformedInitialSetupKey", false, null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<bool>("PerformedInitialSetupKey", value, null);
			}
		}

		public static string SavedPassword
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<string>("SavedPasswordKey", "", null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<string>("SavedPasswordKey", value, null);
			}
		}

		public static string SavedUserName
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<string>("SavedUserName_key", "", null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<string>("SavedUserName_key", value, null);
			}
		}

		public static bool SendUsageStatistics
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<bool>("SendUsageStatisticsKey", false, null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<bool>("SendUsageStatisticsKey", value, null);
			}
		}

		public static bool ShouldSaveUserName
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<bool>("ShouldSaveUserName_key", false, null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<bool>("ShouldSaveUserName_key", value, null);
			}
		}

		public static bool UseFingerprintScanner
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<bool>("UseFingerprintScanner_key", false, null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<bool>("UseFingerprintScanner_key", value, null);
			}
		}

		/// <summary>
		/// This is the only flag that defaults to true, so maps are used unless the user turns them
		/// off.
		/// </summary>
		public static bool UseMapsWhenAvailable
		{
			get
			{
				return Settings.AppSettings.GetValueOrDefault<bool>("UseMapsWhenAvailableKey", true, null);
			}
			set
			{
				Settings.AppSettings.AddOrUpdateValue<bool>("UseMapsWhenAvailableKey", value, null);
			}
		}
	}
}
