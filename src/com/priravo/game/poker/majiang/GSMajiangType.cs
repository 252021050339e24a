/*
 * Adds four int type codes to MajiangType, which GSMJHuScoreCount scores at one each.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.majiang
{
	public class GSMajiangType:MajiangType
	{
		public const int HONG_31 = 1026;
		
		public const int HEI_31 = 1028;
		
		public const int ALL_31 = 1032;
		
		public const int JING258 = 17;
		
		public GSMajiangType ()
		{
		}
		
	}
}
