/*
 * A report row with three name fields, a note, a level and a pin number. Strings start empty and
 * numbers zero, so no string is null until assigned.
 */
namespace SyvaNix.Models
{
	public class Rep1OsrpRowModel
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

		public string Note
		{
			get;
			set;
		}

		public int PinNumber
		{
			get;
			set;
		}

		public Rep1OsrpRowModel()
		{
			this.FName1 = "";
			this.FName2 = "";
			this.FName3 = "";
			this.DownLevel = 0;
			this.Note = "";
			this.PinNumber = 0;
		}
	}
}
