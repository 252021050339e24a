/*
 * For each of up to 32 seats, keeps a list of card combinations from the server or added locally,
 * in two shared instances. setData adds or replaces an entry by id and removeData drops entries by
 * id or tag. Each change queues onSeatDataAddChange for that seat on the main thread, while reset
 * empties every list and sends its seat events in one queued batch. Local temporary entries get
 * negative ids and are tracked so they can all be removed later. Changes to the lists are locked
 * on the seat array.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.utils;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker
{
	//组合牌数据中心
	public class PokerCominationData
	{
		public  static readonly PokerCominationData instance = new PokerCominationData ();
		public  static readonly PokerCominationData uiNoteInstance = new PokerCominationData ();
		//座位索引-（MsgPokerCombination）列表数组。
		private System.Collections.Generic.List<MsgPokerCombination>[] seatPokersComArray = new System.Collections.Generic.List<MsgPokerCombination>[32];
		
		public OnIntEvent onSeatDataAddChange;
		
		/// <summary>
		/// Seats cleared by reset, held until laterDispatchEvent sends them on the main thread.
		/// </summary>
		private System.Collections.Generic.List<int> laterEventArr = new System.Collections.Generic.List<int>();
		
		/// <summary>
		/// Counts down before each use, so the first temporary entry gets id -2, the next -3.
		/// </summary>
		private int tempMsgID = -1;
		
		private System.Collections.Generic.Dictionary<int, MsgPokerCombination> tempCombinationDic = new System.Collections.Generic.Dictionary<int, MsgPokerCombination>();
		
		
		/// <summary>
		/// Returns a copy as an array, so callers can't change the stored list. It gives null for
		/// negative, out-of-range or never-used seats, and an empty array for a seat emptied by
		/// reset.
		/// </summary>
		public MsgPokerCombination[] getSeatPokerCombinations(int seatIndex)
		{
			if(seatIndex < 0)
				return null;
			if(seatPokersComArray == null)
				return null;
			if(seatIndex < seatPokersComArray.Length)
			{
				System.Collections.Generic.List<MsgPokerCombination> list = seatPokersComArray[seatIndex];
				if(list != null)
				{
				
					MsgPokerCombination[] array = new 
						MsgPokerCombination[list.Count];
					int idx = 0;
					int size = list.Count;
					for(; idx< size; idx++)
					{
						array[idx] = list[idx];
					}
					return array;					
				}
			}
			return null;
		}
		
		public PokerType[] getSeatPokerTypes(int seatIndex)
		{
			return getSeatPokerTypes(seatIndex, -1);
		}
		
		public PokerType[] getSeatPokerTypes(int seatIndex, int filterTag)
		{
			return getSeatPokerTypes(seatIndex, filterTag, false);
		}
		/// <summary>
		/// filterTag -1 keeps everything. Otherwise ignoreFilterMode false keeps only matching tags
		/// and true keeps only the rest, so tags [1,2,1] with filter 1 give two entries or one. The
		/// result is null when nothing matches, and otherwise trimmed to the kept entries.
		/// </summary>
		public PokerType[] getSeatPokerTypes (int seatIndex, int filterTag, bool ignoreFilterMode)
		{
			if (seatIndex < 0)
				return null;
			if (seatPokersComArray == null)
				return null;
			if (seatIndex < seatPokersComArray.Length) {
				System.Collections.Generic.List<MsgPokerCombination> list = seatPokersComArray [seatIndex];
				if (list != null) {
					
					PokerType[] array = new 
						PokerType [list.Count];
					int idx = 0;
					int index = 0;
					int size = list.Count;
					for (; idx < size; idx++) {
						if(filterTag == -1 || (list [idx].tag == filterTag && ! ignoreFilterMode) || (list [idx].tag != filterTag && ignoreFilterMode ) ){
							PokerType item = new PokerType ();
							item.id = list [idx].id;
							item.type = list [idx].type;
							item.pokers = list [idx].pokers;
							array [index] = item;
							index++;
						}
					}
					if(index == 0) return null;
					if(index == array.Length) return array;
					PokerType[] lastArr = new PokerType[index];
					System.Array.ConstrainedCopy(array,0,lastArr,0,index);
					return lastArr;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// A seat index past the array gives false rather than throwing.
		/// </summary>
		public bool hasPokerAtSeatIndex(int seatIndex){
			if(seatPokersComArray.Length > seatIndex)
			{
				if(seatPokersComArray[seatIndex] == null || seatPokersComArray[seatIndex].Count == 0)
				{
					return false;
				}else return true;
			}
			return false;
		}
		
		
		//新的一局开始的时候，清掉之前所有数据
		public void reset ()
		{
			// Lists are emptied, not removed, and a cleared seat is queued for an event only when
			// a listener exists at that moment.
			for(int i=0,len = seatPokersComArray.Length;i<len;i++)
			{
				
				System.Collections.Generic.List<MsgPokerCombination> list = seatPokersComArray[i];
				if(list != null)
				{
					lock(seatPokersComArray)
					{
						list.Clear();
					}
					if(onSeatDataAddChange != null)
					{
						lock(laterEventArr)
						{
							laterEventArr.Add(i);
						}
					}
				}
			}
			
			if(onSeatDataAddChange != null)
			{
				LoomRun.QueueOnMainThread(()=>{
					laterDispatchEvent();
				});
			}
			
		}
		
		/// <summary>
		/// Sends one event per pending entry, so a seat cleared by two resets before this runs is
		/// sent twice. It then empties the list under the same lock that reset uses to add to it.
		/// </summary>
		private void laterDispatchEvent(){
			lock(laterEventArr)
			{
				if(onSeatDataAddChange != null){
					foreach(int seatIndex in laterEventArr)
					{
						onSeatDataAddChange(seatIndex);
					}
				}
				laterEventArr.Clear();
			}			
		}
		
		public void removeData(MsgPokerCombinationRemove msg)
		{
			removeData(msg.seatIndex, msg.id, msg.tag);			
		}
		
		/// <summary>
		/// Removes every entry whose id or tag matches, so one call can clear a whole tag group.
		/// After each removal the scan resumes at the same index, because later entries have
		/// shifted down. The listener is queued once, and only if something was removed.
		/// </summary>
		private void removeData(int seatIndex, int id, int tag)
		{

			if(seatIndex < 0) return;
			if(seatIndex > 32) return;
			
			try{
				lock(seatPokersComArray)
				{
					System.Collections.Generic.List<MsgPokerCombination> list = seatPokersComArray[seatIndex];
					if(list != null)
					{
						int idx = 0;
						int size = list.Count;
						bool hasRev = false;
						bool recycle = true;
						while(recycle)
						{
							recycle = false;
							size = list.Count;
							for(; idx < size; idx++)
							{
								if(list[idx].id == id || list[idx].tag == tag)
								{
									list.Remove(list[idx]);
									recycle = true;
									hasRev = true;
									break;
								}
							}
						}
						if(hasRev && onSeatDataAddChange != null)
						{
							LoomRun.QueueOnMainThread(()=>{
								onSeatDataAddChange(seatIndex);
							});
						}
					}
				}
			}catch(System.Exception e){
				GLog.error(e.ToString());
			}
		}
		
		//临时添加一些操作范围内的牌。添加后返回Combination
		public MsgPokerCombination addLocalTempData(int seatIndex, short[] pokers, int type, int tag){
			// Stores through setData, so listeners fire just as they do for server data.
			MsgPokerCombination combination = new MsgPokerCombination(pokers,type,tag);
			combination.seatIndex = seatIndex;
			tempMsgID--;
			combination.id = tempMsgID;
			if(! tempCombinationDic.ContainsKey(combination.id))
			{
				tempCombinationDic.Add(combination.id, combination);
			}
			setData (combination);
			return combination;
		}
		
		//清掉前端自动添加的临时牌。
		public void clearAllTempData(){
			// Each removal also drops any entry that shares that temporary entry's tag, server
			// entries included.
			foreach(System.Collections.Generic.KeyValuePair<int,MsgPokerCombination> pair in tempCombinationDic){
				removeData(pair.Value.seatIndex, pair.Value.id, pair.Value.tag);
			}
			tempCombinationDic.Clear();
		}
		
		/// <summary>
		/// Returns false only for null; otherwise it returns true even when nothing was found to
		/// remove.
		/// </summary>
		public bool removeTempData(MsgPokerCombination msg){
			if(msg == null) return false;
			if(tempCombinationDic.ContainsKey(msg.id))
			{
				tempCombinationDic.Remove(msg.id);
			}
			removeData(msg.seatIndex, msg.id, msg.tag);
			return true;
			
		}
		
		
		/// <summary>
		/// A non-zero id replaces the first earlier entry with that id, and the new entry goes at
		/// the end. Entries with id 0 are never matched, so they accumulate. Seat indexes of 32 or
		/// more are logged and dropped.
		/// </summary>
		public void setData (MsgPokerCombination msg)
		{
			if(msg != null)
			{
				int seatIndex = msg.seatIndex;
				if(seatIndex < seatPokersComArray.Length)
				{
					lock(seatPokersComArray)
					{
						System.Collections.Generic.List<MsgPokerCombination> list = seatPokersComArray[seatIndex];
						if(list != null)
						{
							if(msg.id != 0)
							{
								int idx = 0; int size = list.Count;
								for(; idx< size; idx++)
								{
									if(list[idx].id == msg.id)
									{
										list.Remove(list[idx]);
										break;
									}
								}	
							}
						}
						
						if(seatPokersComArray[seatIndex] == null)
						{
							list = new System.Collections.Generic.List<MsgPokerCombination>();
							seatPokersComArray[seatIndex] = list;
						}
						seatPokersComArray[seatIndex].Add(msg);
					}
					if(onSeatDataAddChange != null)
					{
						LoomRun.QueueOnMainThread(()=>{
							onSeatDataAddChange(msg.seatIndex);
						});
					}
				}
				else {
					GLog.error("【PokerCominationData】座位索引超限");
				}
			}
		}
	}

}
