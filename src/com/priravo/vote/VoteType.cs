/*
 * Integer codes for the two vote kinds: closing a room and ending the game.
 */
namespace com.priravo.vote
{
	public class VoteType
	{
		public const int VOTE_TYPE_CLOSE_ROOM = 1;
		public const int VOTE_TYPE_END_GAME = 2;
	}
}
