/*
 * One partner row for a points-sorted report: two names, level, pin, telephone, rank text, a
 * highlight string, three leg counts and four decimal volume figures. Every decimal starts at
 * zero, every int at zero, every string empty and Asap false. No field is derived from another
 * here; callers fill each one separately.
 */
namespace SyvaNix.Models
{
	public class Rep8PartnersSortedByPointsRowModel
	{
		public bool Asap
		{
			get;
			set;
		}

		public decimal AvgIp
		{
			get;
			set;
		}

		public int DownLevel
		{
			get;
			set;
		}

		/// <summary>
		/// The name properties here are spelled Fname1 and Fname2, unlike FName1 and FName2 in the
		/// other rows. Code or bindings that look them up by name must use this casing.
		/// </summary>
		public string Fname1
		{
			get;
			set;
		}

		public string Fname2
		{
			get;
			set;
		}

		public string HighLight
		{
			get;
			set;
		}

		public int LegsA
		{
			get;
			set;
		}

		public int LegsB
		{
			get;
			set;
		}

		public int LegsD
		{
			get;
			set;
		}

		public string MtdRank
		{
			get;
			set;
		}

		public decimal PersonalVolume
		{
			get;
			set;
		}

		public int PinNumber
		{
			get;
			set;
		}

		public decimal Qgv
		{
			get;
			set;
		}

		public string Telephone
		{
			get;
			set;
		}

		public decimal TotalVolume
		{
			get;
			set;
		}

		public Rep8PartnersSortedByPointsRowModel()
		{
			this.Asap = false;
			this.AvgIp = new decimal(0);
			this.DownLevel = 0;
			this.Fname1 = "";
			this.Fname2 = "";
			this.HighLight = "";
			this.LegsA = 0;
			this.LegsB = 0;
			this.LegsD = 0;
			this.MtdRank = "";
			this.PersonalVolume = new decimal(0);
			this.PinNumber = 0;
			this.Qgv = new decimal(0);
			this.Telephone = "";
			this.TotalVolume = new decimal(0);
		}
	}
}
