/*
 * Room ids; the DDZ rooms are offsets from DDZ_HALL, giving 2110 and 2120.
 */
namespace com.priravo.game.poker.ddz
{
	public class RoomConfig
	{
		public const int HALL = 100;
		public const int DDZ_HALL = 2000;
		public const int DDZ_JIN_DIAN = DDZ_HALL + 110;
		public const int DDZ_NAI_ZHI = DDZ_HALL + 120;
	}
}
