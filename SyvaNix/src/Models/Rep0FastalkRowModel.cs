/*
 * One row per level: a numeric id, a label, and actual and compressed values kept as display
 * strings. All start empty or zero.
 */
namespace SyvaNix.Models
{
	public class Rep0FastalkRowModel
	{
		public int LevelId
		{
			get;
			set;
		}

		public string LevelStr
		{
			get;
			set;
		}

		public string ValActual
		{
			get;
			set;
		}

		public string ValCompressed
		{
			get;
			set;
		}

		public Rep0FastalkRowModel()
		{
			this.LevelId = 0;
			this.LevelStr = "";
			this.ValActual = "";
			this.ValCompressed = "";
		}
	}
}
