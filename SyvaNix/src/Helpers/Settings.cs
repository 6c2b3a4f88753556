/*
 * Each property reads through GetValueOrDefault and writes through AddOrUpdateValue on
 * CrossSettings.Current at every access. Nothing is cached, so a read always reflects the store at
 * that moment. A key that has never been written returns its default. The boolean defaults are
 * false, except UseMapsWhenAvailable, which is true. The string defaults are empty. The key
 * strings are the identifiers the values are stored under. Renaming one makes its earlier stored
 * value unreachable, and the property falls back to its default.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace SyvaNix.Helpers
{
	/// <summary>
	/// Typed wrappers over the Plugin.Settings store. Each property has its own key and default.
	/// </summary>
	public static class Settings
	{
		private const bool NewInstallAskedPrivacyDefault = false;

		private const bool PerformedInitialSetupDefault = false;

		private const bool SendUsageStatisticsDefault = false;

		private const bool ShouldSaveUserNameDefault = false;

		private const bool UseFingerprintScannerDefault = false;

		/// <summary>
		/// This is the only flag that reads as true before anything has been stored.
		/// </summary>
		private const bool UseMapsWhenAvailableDefault = true;

		private const string NewInstallAskedPrivacyKey = "NewInstallAskedPrivacyKey";

		private const string PerformedInitialSetupKey = "PerformedInitialSetupKey";

		private const string SavedPasswordDefault = "";

		private const string SavedPasswordKey = "SavedPasswordKey";

		private const string SavedUserNameDefault = "";

		/// <summary>
		/// The key spellings mix "_key" and "Key" suffixes. They must stay exactly as they are to
		/// keep finding the values already stored under them.
		/// </summary>
		private const string SavedUserNameKey = "SavedUserName_key";

		private const string SendUsageStatisticsKey = "SendUsageStatisticsKey";

		private const string ShouldSaveUserNameKey = "ShouldSaveUserName_key";

		private const string UseFingerprintScannerKey = "UseFingerprintScanner_key";

		private const string UseMapsWhenAvailableKey = "UseMapsWhenAvailableKey";

		private const string MainSettingsKey = "MainSettings_key";

		private const string MainSettingsDefault = "";

		/// <summary>
		/// The store is fetched on every use rather than held in a field.
		/// </summary>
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
				return AppSettings.GetValueOrDefault(MainSettingsKey, MainSettingsDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(MainSettingsKey, value);
			}
		}

		public static bool NewInstallAskedPrivacy
		{
			get
			{
				return AppSettings.GetValueOrDefault(NewInstallAskedPrivacyKey, NewInstallAskedPrivacyDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(NewInstallAskedPrivacyKey, value);
			}
		}

		public static bool PerformedInitialSetup
		{
			get
			{
				return AppSettings.GetValueOrDefault(PerformedInitialSetupKey, PerformedInitialSetupDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(PerformedInitialSetupKey, value);
			}
		}

		public static string SavedPassword
		{
			get
			{
				return AppSettings.GetValueOrDefault(SavedPasswordKey, SavedPasswordDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(SavedPasswordKey, value);
			}
		}

		public static string SavedUserName
		{
			get
			{
				return AppSettings.GetValueOrDefault(SavedUserNameKey, SavedUserNameDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(SavedUserNameKey, value);
			}
		}

		public static bool SendUsageStatistics
		{
			get
			{
				return AppSettings.GetValueOrDefault(SendUsageStatisticsKey, SendUsageStatisticsDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(SendUsageStatisticsKey, value);
			}
		}

		public static bool ShouldSaveUserName
		{
			get
			{
				return AppSettings.GetValueOrDefault(ShouldSaveUserNameKey, ShouldSaveUserNameDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(ShouldSaveUserNameKey, value);
			}
		}

		public static bool UseFingerprintScanner
		{
			get
			{
				return AppSettings.GetValueOrDefault(UseFingerprintScannerKey, UseFingerprintScannerDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(UseFingerprintScannerKey, value);
			}
		}

		public static bool UseMapsWhenAvailable
		{
			get
			{
				return AppSettings.GetValueOrDefault(UseMapsWhenAvailableKey, UseMapsWhenAvailableDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(UseMapsWhenAvailableKey, value);
			}
		}
	}
}
