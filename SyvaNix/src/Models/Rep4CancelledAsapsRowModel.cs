/*
 * A report row with three name fields, level, pin, telephone, page section and last sale. LastSale
 * is held as a preformatted string, not a date. Every field starts empty or zero, so no string is
 * null until assigned.
 */
namespace SyvaNix.Models
{
	public class Rep4CancelledAsapsRowModel
	{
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

		public string LastSale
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

		public Rep4CancelledAsapsRowModel()
		{
			this.FName1 = "";
			this.FName2 = "";
			this.FName3 = "";
			this.DownLevel = 0;
			this.PinNumber = 0;
			this.PageSection = "";
			this.LastSale = "";
			this.Telephone = "";
		}
	}
}
