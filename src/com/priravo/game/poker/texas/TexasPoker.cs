/*
 * Declares a TexasPoker class with only a parameterless constructor.
 */
namespace com.priravo.game.poker.texas
{
	public class TexasPoker
	{
		public TexasPoker()
		{
		}
	}
}
