/*
 * A report row for one partner: three name fields, level, pin, telephone, page section and entry
 * date. EntryDate is a string rather than a DateTime, so any date formatting happens before it is
 * stored. Every field starts empty or zero.
 */
namespace SyvaNix.Models
{
	public class Rep2NewPartnerRowModel
	{
		public string EntryDate
		{
			get;
			set;
		}

		public int DownLevel
		{
			get;
			set;
		}

		public string FName1
		{
			get;
			set;
		}

		public string FName2
		{
			get;
			set;
		}

		public string FName3
		{
			get;
			set;
		}

		public int PinNumber
		{
			get;
			set;
		}

		public string PageSection
		{
			get;
			set;
		}

		public string Telephone
		{
			get;
			set;
		}

		public Rep2NewPartnerRowModel()
		{
			this.FName1 = "";
			this.FName2 = "";
			this.FName3 = "";
			this.DownLevel = 0;
			this.Telephone = "";
			this.PinNumber = 0;
			this.PageSection = "";
			this.EntryDate = "";
		}
	}
}
