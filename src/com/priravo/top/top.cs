/*
 * Leaderboard data. MsgTopGetList requests a range of rankings by type, start index and count.
 * MsgTopItem is one ranked entry, and MsgTopReward carries reward tiers as parallel int arrays.
 * Top is a DataCenter of entries for one type that also holds its reward message. TopCenter is a
 * static registry from type to Top: getTop creates and registers a Top on first use, addTopItem
 * files entries only into types already registered, and setTopReward routes rewards by topType.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using com.priravo.net;
using com.priravo.utils;


namespace com.priravo.top
{
	public class MsgTopGetList : AbstratMessage
	{
		/// <summary>
		/// The parameterless constructor leaves topNum at 0; the type constructor asks for 100
		/// entries from index 0.
		/// </summary>
		public short type = 0;
		public int startTopIndex = 0;
		public int topNum;
		
		public MsgTopGetList()
		{
			protocalCode = 502;
		}
	
		public MsgTopGetList(short type)
		{
			protocalCode = 502;
			this.type = type;
			startTopIndex = 0;
			topNum = 100;
		}
	
		/// <summary>
		/// Reads the same short, int, int layout that write produces, so the message round-trips.
		/// </summary>
		public override void read(ByteBufferV0 buf)
		{
			type = buf.ReadShort();
			startTopIndex = buf.ReadInt();
			topNum = buf.ReadInt();
		}
	
		public override byte[] write(ByteBufferV0 buf)
		{
			buf.WriteShort(type);
			buf.WriteInt(startTopIndex);
			buf.WriteInt(topNum);
			return buf.ToArray();
		}
	}
	
	public class MsgTopItem : OnlyReadMessage
	{
		public int userID;
		public string userName;
		public int top;
		public short type;
		public int score;
	
		public MsgTopItem()
		{
			protocalCode = 500;
		}
	
		/// <summary>
		/// Field order is the wire layout: int, string, int, short, int.
		/// </summary>
		public override void read(ByteBufferV0 buf)
		{
			userID = buf.ReadInt();
			userName = readString(buf);
			top = buf.ReadInt();
			type = buf.ReadShort();
			score = buf.ReadInt();
		}
	}

    /// <summary>
    /// One instance per ranking type. Entries are keyed by userID, so a second item for the same
    /// user replaces the first and raises a change event.
    /// </summary>
    public class Top : DataCenter<MsgTopItem>
    {
        public OnEvent onRewardChange;

        /// <summary>
        /// The key this Top is registered under in TopCenter.
        /// </summary>
        protected short type;

        public Top(short type)
        {
            this.type = type;
        }

        /// <summary>
        /// 得到数据中心对应的类型key
        /// </summary>
        /// <returns></returns>
        public short getType()
        {
            return type;
        }

        protected MsgTopReward topReward = null;

        /// <summary>
        /// 获得奖励信息
        /// </summary>
        /// <returns></returns>
        public MsgTopReward getTopReward()
        {
            return topReward;
        }

        /// <summary>
        /// 设置奖励信息
        /// </summary>
        /// <returns></returns>
        public void setTopReward(MsgTopReward topReward)
        {
            this.topReward = topReward;
            // Fired synchronously in the caller's thread, unlike entry changes, which DataCenter
            // queues to the main thread.
            if (onRewardChange != null) {
                onRewardChange();
            }
        }
        
    }

    /// <summary>
    /// 排行类别 ,可用于游戏类型
    /// </summary>
    public class TopCenter
    {

        private static Dictionary<short, Top> topDic = new Dictionary<short, Top>();

        /// <summary>
        /// Returns false for null or for a type that is already taken; the existing Top is kept.
        /// </summary>
        public static bool reg(Top top)
        {
            if (top!=null && !topDic.ContainsKey(top.getType()))
            {
                topDic.Add(top.getType(), top);
                return true;
            }
            return false;
        }

        public static bool unreg(Top top)
        {
            // Removes whatever is registered under this type, even if it is a different Top
            // instance; a null top throws NullReferenceException.
            return topDic.Remove(top.getType());
        }

        public static void addTopItem(MsgTopItem topItem)
        {
            short type = topItem.type;
            // Items for unregistered types are dropped, so a Top must be registered through reg or
            // getTop before items arrive.
            if (topDic.ContainsKey(type))
            {
                Top top = topDic[topItem.type];
                if (top != null)
                {
                    top.addData(topItem.userID, topItem);
                }
            }
        }

        /// <summary>
        /// 根据类型得到对应的数据
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Top getTop(short type)
        {
            // Never returns null; an unknown type gets a new empty Top, which is registered as a
            // side effect.
            if (topDic.ContainsKey(type))
            {
                return topDic[type];
            }
            Top top = new Top(type);
            reg(top);
            return top;
        }

        public static void setTopReward(MsgTopReward topReward)
        {
            if (topReward != null)
            {
                short type = topReward.topType;
                Top top = getTop(type);
                top.setTopReward(topReward);
            }
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        /// <param name="type"></param>
        public static void clearTop(short type)
        {
            // Because getTop creates a Top when none exists, clearing an unknown type registers an
            // empty one.
            Top top = getTop(type);
            if (top != null)
            {
                top.clear();
            }
        }
    }

    public class MsgTopReward : AbstratMessage
    {
        public short topType = 0;
        public int maxTop = 0;
        public int[] topArr = null;
        public int[] rewardNumArr = null;
        public int[] rewardTypeArr = null;

        public MsgTopReward()
        {
            protocalCode = 504;
        }

        public MsgTopReward(short type, int maxTop, int[] topArr, int[] rewardNumArr, int[] rewardTypeArr)
        {
            protocalCode = 504;
            this.topType = type;
            this.maxTop = maxTop;
            // Throws if any array is null or if topArr and rewardNumArr differ in length; the
            // length of rewardTypeArr is not compared.
            if (topArr == null || rewardNumArr == null || rewardTypeArr == null)
            {
                throw new System.Exception("奖励排行数组和奖励数量和奖励类型数组 不能为空");
            }
            if (topArr.Length != rewardNumArr.Length){
                throw new System.Exception("奖励排行数组和奖励数量数组元素数量必须一致");
            }
            this.topArr = topArr;
            this.rewardNumArr = rewardNumArr;
            this.rewardTypeArr = rewardTypeArr;
        }

        /// <summary>
        /// The three arrays are read in the same order that write emits them.
        /// </summary>
        public override void read(ByteBufferV0 buf)
        {
            topType = buf.ReadShort();
            maxTop = buf.ReadInt();
            topArr = readIntArray(buf);
            rewardNumArr = readIntArray(buf);
            rewardTypeArr = readIntArray(buf);
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteShort(topType);
            buf.WriteInt(maxTop);
            writeArray(topArr, buf);
            writeArray(rewardNumArr, buf);
            writeArray(rewardTypeArr, buf);
            return buf.ToArray();
        }
    }

    /// <summary>
    /// 奖励项数据
    /// </summary>
    public class TopRewardItemData
    {
        /// <summary>
        /// 起始名次
        /// </summary>
        public int startTop;
        /// <summary>
        /// 结束名次
        /// </summary>
        public int endTop;
        /// <summary>
        /// 奖励数量
        /// </summary>
        public int rewardNum;
        /// <summary>
        /// 奖励类型
        /// </summary>
        public int rewardType;
        /// <summary>
        /// One reward tier: ranks startTop through endTop share rewardNum of rewardType.
        /// </summary>
        public TopRewardItemData(int startTop, int endTop, int rewardNum, int rewardType)
        {
            this.startTop = startTop;
            this.endTop = endTop;
            this.rewardNum = rewardNum;
            this.rewardType = rewardType;
        }
    }
}
