/*
 * A plain mutable holder for four integer edge offsets, each starting at zero.
 */
namespace SyvaNix.Interfaces
{
	public class MarginBounds
	{
		public int Left;

		public int Right;

		public int Top;

		public int Bottom;

		public MarginBounds()
		{
		}
	}
}
