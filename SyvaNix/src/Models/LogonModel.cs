/*
 * Mutable logon fields: user name, password, device, version, language and address. Each starts as
 * an empty string, so none is null until assigned.
 */
namespace SyvaNix.Models
{
	public class LogonModel
	{
		public string DeviceId
		{
			get;
			set;
		}

		public string IpAddress
		{
			get;
			set;
		}

		public string Language
		{
			get;
			set;
		}

		public string Password
		{
			get;
			set;
		}

		public string UserName
		{
			get;
			set;
		}

		public string Version
		{
			get;
			set;
		}

		public LogonModel()
		{
			this.UserName = "";
			this.Password = "";
			this.DeviceId = "";
			this.Version = "";
			this.Language = "";
			this.IpAddress = "";
		}
	}
}
