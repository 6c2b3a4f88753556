/*
 * A report row with two name fields, level, pin, free text and a bonus-qualified flag. The flag
 * starts false, strings empty and numbers zero.
 */
namespace SyvaNix.Models
{
	public class Rep3TopSponsorsRowModel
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

		public bool IsBonusQualified
		{
			get;
			set;
		}

		public int PinNumber
		{
			get;
			set;
		}

		public string TextInfo
		{
			get;
			set;
		}

		public Rep3TopSponsorsRowModel()
		{
			this.DownLevel = 0;
			this.FName1 = "";
			this.FName2 = "";
			this.IsBonusQualified = false;
			this.PinNumber = 0;
			this.TextInfo = "";
		}
	}
}
