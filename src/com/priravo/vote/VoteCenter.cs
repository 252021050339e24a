using com.priravo.utils;
using com.priravo.room.message;

namespace com.priravo.vote
{
	public class VoteCenter
	{
		/// <summary>
		/// Holds at most one live vote per vote type, keyed by the values in VoteType.
		/// </summary>
		public static readonly DataCenter<MsgVote> voteDataCenter = new DataCenter<MsgVote>();

		
		/// <summary>
		/// 设置一个投票.
		/// </summary>
		/// <param name="msg">投票消息.</param>
		public static void setVoteData(MsgVote msg)
		{
			int voteType = msg.getVoteType();

			voteDataCenter.addData(voteType, msg);
		}

		/// <summary>
		/// 结束投票
		/// </summary>
		public static void endVote(int voteType)
		{
			voteDataCenter.removeData(voteType);
		}

		public static void reset()
		{
			voteDataCenter.clear();
		}

		/// <summary>
		/// 得到某个用户的投票标签.
		/// </summary>
		/// <returns>The user vote tag. 其他或者没有拿到投票时返回 -1.</returns>
		/// <param name="msg">Message.</param>
		/// <param name="userID">User I.</param>
		public static int getUserVoteTag(MsgVote msg, int userID)
		{
			// votePlayers and playerVotes are parallel arrays; playerVotes must be at least as
			// long as votePlayers.
			if(msg != null && msg.votePlayers != null && msg.playerVotes != null){
				for(int i=0, l=msg.votePlayers.Length; i<l; i++){
					if(msg.votePlayers[i] == userID){
						return msg.playerVotes[i];
					}
				}
			}
			return -1;
		}

	}
}
