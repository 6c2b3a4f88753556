/*
 * A period entry with long and short names that is itself a List of MonthGroupClass, so each entry
 * can hold nested entries. Its strings start empty.
 */
using System.Collections.Generic;

namespace SyvaNix.Models
{
	public class MonthGroupClass : List<MonthGroupClass>
	{
		public string LongName
		{
			get;
			set;
		}

		public string Period
		{
			get;
			set;
		}

		public string ShortName
		{
			get;
			set;
		}

		public MonthGroupClass()
		{
			this.Period = "";
			this.LongName = "";
			this.ShortName = "";
		}
	}
}
