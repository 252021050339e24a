/*
 * Holds int keys for game settings as constants.
 */
namespace com.priravo.game
{
	public class GameSettingKey
	{
		public GameSettingKey ()
		{
		}

		public const int GAME_SETTING=1;

		public const int GAME_CHECKER_INDEX=2;
		public const int GAME_SORTER_INDEX=3;
	}
}
