using Xamarin.Forms;

namespace SyvaNix.Helpers
{
	public static class Constants
	{
		public static Color LpOrange;

		public static Color Lpyellow;

		public static Color Lpgray;

		static Constants()
		{
			Constants.LpOrange = Color.FromHex("#F57B20");
			Constants.Lpyellow = Color.FromHex("#FFF0BD");
			Constants.Lpgray = Color.FromHex("#36424A");
		}
	}
}
