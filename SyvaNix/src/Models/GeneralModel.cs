/*
 * Result code plus message. The parameterless constructor starts Result at 1 and the message
 * empty.
 */
namespace SyvaNix.Models
{
	public class GeneralModel
	{
		public int Result
		{
			get;
			set;
		}

		public string ResultMsg
		{
			get;
			set;
		}

		public GeneralModel()
		{
			this.Result = 1;
			this.ResultMsg = "";
		}

		public GeneralModel(int result, string resultMsg)
		{
			this.Result = result;
			this.ResultMsg = resultMsg;
		}
	}
}
