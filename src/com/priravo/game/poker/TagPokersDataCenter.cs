/*
 * Keeps the latest MsgPokerUpdatePokers for each seat and tag, and tells listeners through
 * onTagPokersChange(seatIndex, tag) on the main thread via LoomRun. Discard and draw messages sit
 * in fixed 32-seat arrays, and every other tag gets its own 32-seat array in otherDic the first
 * time it arrives. A single played card is folded into that seat's discard message, so listeners
 * hear about both the discard tag and the play tag. reset nulls the slots, records one event per
 * cleared slot in laterEventArr and drains that list on the main thread.
 */
using System;
using System.Collections.Generic;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker
{
	//用于玩家桌牌等 除手牌之外的操作
	public class TagPokersDataCenter
	{
		public static TagPokersDataCenter instance = new TagPokersDataCenter ();
		//牌状态枚举	
		public const int TAG_OPEN_POKERS = 1;			//明牌
		public const int TAG_CLOSE_POKERS = 2;			//暗牌
		public const int TAG_DISCARD_POKERS = 3;		//弃牌
		public const int TAG_MOPAI_POKERS = 4;			//摸牌
		public const int TAG_CHUPAI_POKERS = 5;			//出牌（单张）
		public const int TAG_BAO_PAI = 6;				//亮宝
		public const int	TAG_LIANGPAI_POKERS = 7;	//亮牌
		public const int	TAG_BIPAI_POKERS = 8;		//比牌
		public const int	TAG_HU_PAI = 9;				//胡牌
		public const int	TAG_MO_PAI = TAG_MOPAI_POKERS;	//摸牌
		public const int	TAG_HAND_PACKS = TAG_LIANGPAI_POKERS;	//手上亮出的牌组
		/// <summary>
		/// References TAG_CAN_HU_PAI, which is declared below; C# constants may point forward, so
		/// this equals 100.
		/// </summary>
		public const int	TAG_CAN_PLAY_PACKS = TAG_CAN_HU_PAI;	//本地算出的可胡牌
		public const int	TAG_SURPLUS = 10;				//剩余牌
		
		public const int TAG_CURRENT_CHECK_DO = 11;	//当前操作角色
		
		public const int TAG_MA_PAI = 12;				//麻牌 马牌
		
		public const int TAG_CAN_HU_PAI = 100;				//可胡牌 !注意 这个tag 仅仅用于本地 退反遍历手牌和弃牌 得到可胡牌的状态 位于第100号
		
		public const int TAG_ACTIVE_POKERS = 105;				//暗杠+碰+吃 结合体
		

		public OnInt2Event onTagPokersChange ;
		
		////////////////
		Dictionary<int, MsgPokerUpdatePokers[]> otherDic = new Dictionary<int, MsgPokerUpdatePokers[]> ();
		
		/// <summary>
		/// Indexed by seat, so seatIndex must be 0..31.
		/// </summary>
		MsgPokerUpdatePokers[] seatDiscardPokers = new MsgPokerUpdatePokers[32];
		MsgPokerUpdatePokers[] seatMopaiPokers = new MsgPokerUpdatePokers[32];
		
		/// <summary>
		/// Pairs of {seatIndex, tag} waiting for dispatch; every access is under
		/// lock(laterEventArr).
		/// </summary>
		List<int[]> laterEventArr = new List<int[]> ();
		MsgPokerUpdatePokers lastChuPaiPokers;
		public TagPokersDataCenter ()
		{
            
		}
		public void reset ()
		{
			GLog.log ("tagPokersDataCenter _reset()");
			clearData (seatDiscardPokers,TAG_DISCARD_POKERS);
			clearData (seatMopaiPokers,TAG_MOPAI_POKERS);
			foreach(KeyValuePair<int,MsgPokerUpdatePokers[]> kv in otherDic){
				clearData(kv.Value,kv.Key);
			}
			otherDic.Clear();
		}
		
		private void clearData (MsgPokerUpdatePokers[] msgs,int tag)
		{
			if (msgs == null) {
				return;
			}
			GLog.log("clearData:tag:"+tag+" msgs:"+msgs);
			// Only slots that held a message produce an event, so an empty seat stays silent.
			for (int i = 0, totalLen = msgs.Length; i < totalLen; i++) {
				if (msgs [i] != null) {
					msgs [i] = null;
					lock (laterEventArr) {
						laterEventArr.Add(new int[]{i,tag});
					}
				}
			}

            // Each call queues a drain. Since reset calls this several times, the first drain
            // sends everything and the later ones find the list empty.
            LoomRun.QueueOnMainThread(delegate
            {
                laterDispatchEvent();
            });
		}
		
		private void laterDispatchEvent ()
		{
			lock (laterEventArr) {
				foreach(int[] arr in laterEventArr){
					dispatchEvent(arr[0],arr[1]);
				}
				laterEventArr.Clear();
			}
		}
		
		public short[] getSeatPokerByTag (int seatIndex, int tag)
		{
			MsgPokerUpdatePokers msg = null;
            // A seatIndex outside 0..31 throws inside the try, is logged, and the method returns
            // null.
            try
            {
                switch (tag)
                {
                    case TAG_DISCARD_POKERS:
                        msg = seatDiscardPokers[seatIndex];
                        break;
                    case TAG_MOPAI_POKERS:
                        msg = seatMopaiPokers[seatIndex];
                        break;
                    default:
                        if (otherDic.ContainsKey(tag))
                        {
                            MsgPokerUpdatePokers[] msgArr = otherDic[tag];
                            if (msgArr != null)
                            {
                                msg = msgArr[seatIndex];
                            }
                        }
                        break;
                }
                if (msg != null)
                {
                    return msg.getPokers();
                }
            }
            catch (Exception e)
            {
                GLog.log(e.ToString());
            }
			return null;
		}
		public short[] getSeatPokerByTag (int tag)
		{
			// Scans seats 0..31 and returns the pokers of the lowest seat holding this tag.
			for(int i = 0,totalLen = 32;i<totalLen;i++){
				short[] pokes = getSeatPokerByTag(i, tag);
				if (pokes != null) {
					return pokes;
				}
			}
			return null;
		}
		public void setUpdatePokers (MsgPokerUpdatePokers msg)
		{
			GLog.log ("setUpdatePokers msg:" + msg);
			switch (msg.tag) {
				case TAG_DISCARD_POKERS:
					seatDiscardPokers [msg.seatIndex] = msg;
					break;
				case TAG_MOPAI_POKERS:
					seatMopaiPokers [msg.seatIndex] = msg;
					break;
				case TAG_CHUPAI_POKERS: //桂林麻将做出特殊处理
					// An existing discard message is merged in place; either way it is passed back
					// through the TAG_DISCARD_POKERS case, which queues its own event.
					MsgPokerUpdatePokers discardMsg = seatDiscardPokers [msg.seatIndex];
					if (discardMsg == null) {
						discardMsg = new MsgPokerUpdatePokers ();
						discardMsg.tag = TAG_DISCARD_POKERS;
						discardMsg.setPokers (msg.getPokers ());
						discardMsg.seatIndex = msg.seatIndex;
					} else {
						discardMsg.setPokers (PokerUtils.mergePokers (discardMsg.getPokers (), msg.getPokers ()));
					}
					setUpdatePokers (discardMsg);
				
					break;
				default:
					//添加到字典里 等待计算状态
					if (!otherDic.ContainsKey (msg.tag)) {
		                  otherDic.Add (msg.tag, new MsgPokerUpdatePokers[32]);
		              }
					//为了不使发送空消息（直接传服务端null或者传入null后resp里对应pokers的类型）
					if (msg.getPokers()==null){
						// Only this branch replaces null pokers, so readers get pokersTotal zero
						// codes instead of null.
						msg.setPokers(new short[msg.pokersTotal]);
					}
					MsgPokerUpdatePokers[] msgArr = otherDic [msg.tag];
					msgArr [msg.seatIndex] = msg;
					break;
			}
            // The message is captured, so the event carries its own seat and tag,
            // TAG_CHUPAI_POKERS included.
            LoomRun.QueueOnMainThread(delegate {
		        dispatchEvent(msg.seatIndex, msg.tag);
		        });
		}
		
		private void dispatchEvent (int seatIndex, int tag)
		{
			if (onTagPokersChange != null) {
				onTagPokersChange (seatIndex, tag);
			}
		}
	}
}
