/*
 * A flat, mutable record of one downline member: address, phone, levels, dates and several display
 * texts. The constructor sets every string to empty and every int to zero, so no string is null
 * until someone assigns null. The two dates are nullable but start as DateTime.MinValue rather
 * than null. Code that checks only HasValue therefore sees a value even when no real date was set,
 * and must also compare against MinValue.
 */
namespace SyvaNix.Models
{
	public class DownlineInfoForPinModel
	{
		public int ALvl
		{
			get;
			set;
		}

		public string BlockedText
		{
			get;
			set;
		}

		public string City
		{
			get;
			set;
		}

		public int CLvl
		{
			get;
			set;
		}

		public string Country
		{
			get;
			set;
		}

		public string CustName
		{
			get;
			set;
		}

		public string DayPhoneText
		{
			get;
			set;
		}

		public int DownLineCarved
		{
			get;
			set;
		}

		/// <summary>
		/// The date and EntryDateText are set independently. Nothing here keeps the two in step.
		/// </summary>
		public System.DateTime? EntryDate
		{
			get;
			set;
		}

		public string EntryDateText
		{
			get;
			set;
		}

		public System.DateTime? LastSaleDate
		{
			get;
			set;
		}

		public string LastSaleText
		{
			get;
			set;
		}

		public string Level1Info
		{
			get;
			set;
		}

		public string OrderCondition
		{
			get;
			set;
		}

		public string OsrpInfo
		{
			get;
			set;
		}

		public string PeriodRankText
		{
			get;
			set;
		}

		public string PersonalVolume
		{
			get;
			set;
		}

		public int PinNumber
		{
			get;
			set;
		}

		public string State
		{
			get;
			set;
		}

		public string Street
		{
			get;
			set;
		}

		public string Street2
		{
			get;
			set;
		}

		public string TeamInfo
		{
			get;
			set;
		}

		public string TheDataId
		{
			get;
			set;
		}

		public string Zip
		{
			get;
			set;
		}

		public DownlineInfoForPinModel()
		{
			this.ALvl = 0;
			this.BlockedText = "";
			this.City = "";
			this.CLvl = 0;
			this.Country = "";
			this.CustName = "";
			this.DayPhoneText = "";
			this.DownLineCarved = 0;
			// MinValue, not null, marks an unset date here.
			this.EntryDate = new System.DateTime?(System.DateTime.MinValue);
			this.EntryDateText = "";
			this.LastSaleDate = new System.DateTime?(System.DateTime.MinValue);
			this.LastSaleText = "";
			this.Level1Info = "";
			this.OrderCondition = "";
			this.OsrpInfo = "";
			this.PeriodRankText = "";
			this.PersonalVolume = "";
			this.PinNumber = 0;
			this.State = "";
			this.Street = "";
			this.Street2 = "";
			this.TeamInfo = "";
			this.TheDataId = "";
			this.Zip = "";
		}
	}
}
