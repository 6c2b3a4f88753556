/*
 * Three shared brand colours, parsed from hex once in the static constructor before any field is
 * first read.
 */
using Xamarin.Forms;

namespace SyvaNix.Helpers
{
	public static class Constants
	{
		public static Color LpOrange;

		public static Color LpYellow;

		public static Color LpGray;

		static Constants()
		{
			Constants.LpOrange = Color.FromHex("#F57B20");
			Constants.LpYellow = Color.FromHex("#FFF0BD");
			Constants.LpGray = Color.FromHex("#36424A");
		}
	}
}
