/*
 * A report row with three name fields, level, pin, page section, entry date and free text.
 * EntryDate is a string here, not a DateTime. Every field starts empty or zero, so no string is
 * null until assigned.
 */
namespace SyvaNix.Models
{
	public class Rep5OnlyACustomerRowModel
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

		public string TextInfo
		{
			get;
			set;
		}

		public Rep5OnlyACustomerRowModel()
		{
			this.FName1 = "";
			this.FName2 = "";
			this.FName3 = "";
			this.DownLevel = 0;
			this.PinNumber = 0;
			this.PageSection = "";
			this.EntryDate = "";
			this.TextInfo = "";
		}
	}
}
