/*
 * Four-seat game data. Its static instance becomes the current GamePokerData through init, both
 * when constructed and on later init calls. It reports no X pokers, and only plays with cards
 * become the big play.
 */
using UnityEngine;
using com.priravo.game.poker.message;
namespace com.priravo.game.poker{
	public class DefaultMajiangGameData : GamePokerData
	{
		public DefaultMajiangGameData() : base(4)
		{
			init ();
		}
		public static readonly DefaultMajiangGameData instance = new DefaultMajiangGameData();
		public void init()
		{
			GamePokerData.setCurrent(this);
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
