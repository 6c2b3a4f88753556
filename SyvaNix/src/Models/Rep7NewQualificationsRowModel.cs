/*
 * A report row comparing current and previous rank, with name, pin, a decimal Qgv, upline text and
 * two flags for this and last period. IsCarved is an int, not a bool, so callers compare it
 * numerically. It starts at 0, the flags start false and the strings start empty.
 */
namespace SyvaNix.Models
{
	public class Rep7NewQualificationsRowModel
	{
		public string CurrentRank
		{
			get;
			set;
		}

		public string FName1
		{
			get;
			set;
		}

		public int IsCarved
		{
			get;
			set;
		}

		public bool NewLastPeriod
		{
			get;
			set;
		}

		public bool NewThisPeriod
		{
			get;
			set;
		}

		public int PinNumber
		{
			get;
			set;
		}

		public string PrevRank
		{
			get;
			set;
		}

		public decimal Qgv
		{
			get;
			set;
		}

		public string UplineDiamond
		{
			get;
			set;
		}

		public Rep7NewQualificationsRowModel()
		{
			this.CurrentRank = "";
			this.FName1 = "";
			this.IsCarved = 0;
			this.NewLastPeriod = false;
			this.NewThisPeriod = false;
			this.PinNumber = 0;
			this.PrevRank = "";
			this.Qgv = new decimal(0);
			this.UplineDiamond = "";
		}
	}
}
