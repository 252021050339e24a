/*
 * Five-seat game data. Its static instance makes itself the current GamePokerData when constructed
 * and again on each init call. It reports no X pokers, and only plays with cards become the big
 * play.
 */
using UnityEngine;
using com.priravo.game.poker.message;


namespace com.priravo.game.poker
{
	public class DefaultBetPokerGameData : GamePokerData
	{
		public DefaultBetPokerGameData() : base(5)
		{
			GamePokerData.setCurrent (this);
		}
		public  static readonly DefaultBetPokerGameData instance = new DefaultBetPokerGameData ();
		public void init()
		{
			GamePokerData.setCurrent (this);
		}
		
		protected override void checkSetBigPoker(MsgPokerChuPai msg)
		{
			if(msg != null && msg.getPokers() != null && msg.getPokers().Length > 0)
			{
				bigPokerData = msg;
			}
		}
		public override bool hasXPoker ()
		{
			return false;
		}
	}
	

}
