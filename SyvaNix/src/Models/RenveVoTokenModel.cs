/*
 * Holds one session's login details, server ticket and per-report sort settings. Setting Ticket
 * stamps LastAccessed with the current local time. TokenIsValid reports whether under 20 minutes
 * have passed since that stamp. ReportSettings starts as eight built-in ReportSettingClass
 * entries, each naming seven sort keys padded with Unknown. The constructor then calls
 * LoadSettings, which replaces the whole array with any JSON stored in Settings.MainSettings.
 * SaveSettings writes the current array back, so a later instance picks up the changes. DeviceId
 * and Version return fixed strings.
 */
using SyvaNix.Helpers;
using SyvaNix.ViewModels;
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace SyvaNix.Models
{
	public class RenveVoTokenModel
	{
		/// <summary>
		/// These statics are shared by every instance and are set once by the static constructor.
		/// </summary>
		public static int RetryCount;

		public static string NoDataMsg;

		/// <summary>
		/// The backing field lets the Ticket setter also refresh LastAccessed.
		/// </summary>
		private string _ticket;

		/// <summary>
		/// The saved JSON replaces this whole array, so its length may differ from the eight
		/// defaults.
		/// </summary>
		public ReportSettingClass[] ReportSettings;

		public string[] AvailablePeriods
		{
			get;
			set;
		}

		public bool Compress
		{
			get;
			set;
		}

		public int ChosenPeriod
		{
			get;
			set;
		}

		public System.Globalization.CultureInfo CurCulture
		{
			get;
			set;
		}

		public string DeviceId
		{
			get
			{
				return "2";
			}
		}

		public int ErrorCode
		{
			get;
			set;
		}

		public string ErrorStr
		{
			get;
			set;
		}

		public System.DateTime LastAccessed
		{
			get;
			set;
		}

		public string Language
		{
			get;
			set;
		}

		public string LoginName
		{
			get;
			set;
		}

		public string Password
		{
			get;
			set;
		}

		public int Pin
		{
			get;
			set;
		}

		public string Serial
		{
			get;
			set;
		}

		/// <summary>
		/// Any assignment, even of the same value, renews LastAccessed and restarts the 20-minute
		/// window.
		/// </summary>
		public string Ticket
		{
			get
			{
				return this._ticket;
			}
			set
			{
				this._ticket = value;
				this.LastAccessed = System.DateTime.Now;
			}
		}

		public string UserName
		{
			get;
			set;
		}

		public string Version
		{
			get
			{
				return "F3";
			}
		}

		static RenveVoTokenModel()
		{
			RenveVoTokenModel.RetryCount = 3;
			RenveVoTokenModel.NoDataMsg = "not found with ";
		}

		public RenveVoTokenModel()
		{
			// Thirty slots, all null until filled.
			this.AvailablePeriods = new string[30];
			// This assignment goes through the property, so a new model's clock starts at
			// construction. TokenIsValid is true for 20 minutes even though the ticket is empty.
			this.Ticket = "";
			this.LoginName = "";
			this.Password = "";
			this.UserName = "";
			this.Language = "en";
			this.ErrorStr = "";
			this.Serial = "";
			// Eight defaults. Unknown fills the positions a report does not use among its seven
			// keys.
			this.ReportSettings = new ReportSettingClass[] { new ReportSettingClass(ReportSettingClass.SortTypes.IntLevel, ReportSettingClass.SortTypes.LegOwner, ReportSettingClass.SortTypes.Name, ReportSettingClass.SortTypes.Osrp, ReportSettingClass.SortTypes.Sponsor, ReportSettingClass.SortTypes.Unknown, ReportSettingClass.SortTypes.Unknown), new ReportSettingClass(ReportSettingClass.SortTypes.IntLevel, ReportSettingClass.SortTypes.LegOwner, ReportSettingClass.SortTypes.Name, ReportSettingClass.SortTypes.PinNumber, ReportSettingClass.SortTypes.Sponsor, ReportSettingClass.SortTypes.EntryDate, ReportSettingClass.SortTypes.Telephone), new ReportSettingClass(ReportSettingClass.SortTypes.Name, ReportSettingClass.SortTypes.Sponsor, ReportSettingClass.SortTypes.IntLevel, ReportSettingClass.SortTypes.Osrp, ReportSettingClass.SortTypes.Unknown, ReportSettingClass.SortTypes.Unknown, ReportSettingClass.SortTypes.Unknown), new ReportSettingClass(ReportSettingClass.SortTypes.LegOwner, ReportSettingClass.SortTypes.Name, ReportSettingClass.SortTypes.IntLevel, ReportSettingClass.SortTypes.PinNumber, ReportSettingClass.SortTypes.Sponsor, ReportSettingClass.SortTypes.EntryDate, ReportSettingClass.SortTypes.Telephone), new ReportSettingClass(ReportSettingClass.SortTypes.IntLevel, ReportSettingClass.SortTypes.LegOwner, ReportSettingClass.SortTypes.Name, ReportSettingClass.SortTypes.Sponsor, ReportSettingClass.SortTypes.EntryDate, ReportSettingClass.SortTypes.Unknown, ReportSettingClass.SortTypes.Unknown), new ReportSettingClass(ReportSettingClass.SortTypes.IntLevel, ReportSettingClass.SortTypes.Asap, ReportSettingClass.SortTypes.Name, ReportSettingClass.SortTypes.Osrp, ReportSettingClass.SortTypes.Sponsor, ReportSettingClass.SortTypes.Unknown, ReportSettingClass.SortTypes.Unknown), new ReportSettingClass(ReportSettingClass.SortTypes.Rank, ReportSettingClass.SortTypes.UplineDiamond, ReportSettingClass.SortTypes.MtdQgv, ReportSettingClass.SortTypes.Name, ReportSettingClass.SortTypes.Unknown, ReportSettingClass.SortTypes.Unknown, ReportSettingClass.SortTypes.Unknown), new ReportSettingClass(ReportSettingClass.SortTypes.IntLevel, ReportSettingClass.SortTypes.Sponsor, ReportSettingClass.SortTypes.Rank, ReportSettingClass.SortTypes.Telephone, ReportSettingClass.SortTypes.Name, ReportSettingClass.SortTypes.Unknown, ReportSettingClass.SortTypes.Unknown) };
			// LoadSettings must run after the defaults are built, so saved settings override them.
			// An empty store leaves the defaults in place.
			this.LoadSettings();
		}

		private void LoadSettings()
		{
			string mainSettings = Settings.MainSettings;
			if (string.IsNullOrEmpty(mainSettings))
			{
				return;
			}
			// Newtonsoft returns null for the JSON text "null", which would leave ReportSettings
			// null.
			this.ReportSettings = JsonConvert.DeserializeObject<ReportSettingClass[]>(mainSettings);
		}

		public void SaveSettings()
		{
			Settings.MainSettings = JsonConvert.SerializeObject(this.ReportSettings);
		}

		public bool TokenIsValid()
		{
			// The comparison is strict and uses local time. A ticket set 19 minutes ago gives
			// true; one set exactly 20 minutes ago gives false.
			return (System.DateTime.Now - this.LastAccessed).TotalMinutes < 20;
		}
	}
}
