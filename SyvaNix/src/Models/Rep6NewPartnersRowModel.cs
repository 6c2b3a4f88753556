/*
 * A report row with two names, level, pin, a decimal Ip value and two flags. The level property is
 * spelled DownLvl, unlike the DownLevel of the sibling row types, so name-based bindings must use
 * this spelling. Everything starts at zero, false or empty.
 */
namespace SyvaNix.Models
{
	public class Rep6NewPartnersRowModel
	{
		public int DownLvl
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

		public decimal Ip
		{
			get;
			set;
		}

		public bool IsAsap
		{
			get;
			set;
		}

		public int PinNumber
		{
			get;
			set;
		}

		public bool QualifyingIp
		{
			get;
			set;
		}

		public Rep6NewPartnersRowModel()
		{
			this.DownLvl = 0;
			this.FName1 = "";
			this.FName2 = "";
			this.Ip = new decimal(0);
			this.IsAsap = false;
			this.PinNumber = 0;
			this.QualifyingIp = false;
		}
	}
}
