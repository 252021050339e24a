/*
 * Drives the local player's arrangement of a thirteen-card hand into three rows of at most 3, 5
 * and 5 cards, all through shared state on ThirtweenGameData.instance. putInFirst, putInSecond and
 * putInThird move the current selection out of MyPokerList into a row. Each row is classified by
 * getPokerType and stored with its type by doPutInPoker. The back methods merge rows into the hand
 * again. submitMyPokers rejects an inverted arrangement, sends one MsgPokerCombination per row and
 * clears the data. submitSpecialPoker instead sends a whole-hand combination.
 */
using System;
using com.priravo.net;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.fujian1.core;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker.thirtween.fujian1
{
	/// <summary>
	/// 十三张玩法福建1.0
	/// </summary>
	public class GameThirtweenFJ
	{
		/// <summary>
		/// Holds no per-hand state of its own that the methods read; everything they read or write
		/// lives on ThirtweenGameData.instance.
		/// </summary>
		public static readonly GameThirtweenFJ instance=new GameThirtweenFJ();
		private short[] pokers=null;
		
		
		
		//分析全部牌型
		public void analysisAllPokerType(short[] pokers)
		{
			
			// Reads the unplaced hand from shared data, not from the parameter.
			short[] seq = ThirtweenGameData.instance.MyPokerList;
			if (seq == null)
			{
				ThirtweenGameData.instance.RecommandPokerType=0;
				return;
			}
			
			Poker.sort(seq,ThirtweenSorter.instance);
			// Every type found in the sorted hand is OR-ed into one mask. For example, found types
			// 8 and 16 give RecommandPokerType 24. When nothing is found or there is no hand, the
			// mask is 0.
			PokerType[] ps=ThirtweenPokerTypeCheckerFJ.instance.check(seq,ThirtweenSorter.instance);
			if (ps!=null)
			{
				int val=0;
				foreach(PokerType pp in ps)
				{
					val |= pp.type;
				}
				ThirtweenGameData.instance.RecommandPokerType=val;
			}
			else
			{
				ThirtweenGameData.instance.RecommandPokerType=0;
			}
		}
		
		//分析输入位置
		public void analysisInputPos(short[] pokers)
		{
			// In the POS_START state, InputPos is set to 8 and no row capacity is checked.
			if(ThirtweenGameData.instance.PosState==ThirtweenInputPosType.POS_START)
			{
				ThirtweenGameData.instance.InputPos=8;
				return;
			}
			// When nothing is selected, the whole remaining hand counts as the selection.
			short[] select=checkGetSelectPokers();
			int len=select!=null?select.Length:0;
			int inputPos=0;
			//第一道
			int m1len=ThirtweenGameData.instance.FirstPokers!=null?ThirtweenGameData.instance.FirstPokers.Length:0;
			// Bits 1, 2 and 4 mark the first, second and third rows as able to take the selection.
			// Example: with 1 card in the first row, 2 selected sets bit 1 (3 ≤ 3), while 3
			// selected does not (4 > 3).
			if((m1len+len)<=3)
			{
				inputPos|=1;
			}
			//第二道
			m1len=ThirtweenGameData.instance.SecondPokers!=null?ThirtweenGameData.instance.SecondPokers.Length:0;
			if((m1len+len)<=5)
			{
				inputPos|=2;
			}
			//第三道
			m1len=ThirtweenGameData.instance.ThirdPokers!=null?ThirtweenGameData.instance.ThirdPokers.Length:0;
			if((m1len+len)<=5)
			{
				inputPos|=4;
			}
			ThirtweenGameData.instance.InputPos=inputPos;
		}
		
		/// <summary>
		/// Returns the current selection, or a fresh copy of MyPokerList when the selection is null
		/// or empty. Returns null when there is no hand either.
		/// </summary>
		private short[] checkGetSelectPokers()
		{
			short[] select= ThirtweenGameData.instance.CurrSelectedPokers;
			if (select == null || select.Length == 0)
			{
				short[] seq = ThirtweenGameData.instance.MyPokerList;
				if(seq==null)
				{
					return null;
				}
				select=new short[seq.Length];
				// Copies the whole array, so the returned selection is a separate array from
				// MyPokerList.
				System.Array.ConstrainedCopy(seq,0,select,0,seq.Length);
			}
			return select;
		}
		
		public void testFapai()
		{
			// Fixed thirteen-card test hand, installed as MyPokerList with the selection cleared.
			short[] hand=new short[13]{
				Poker.getPokerCode(2, Poker.MEI),Poker.getPokerCode(2, Poker.MEI),
				Poker.getPokerCode(5, Poker.MEI),

				Poker.getPokerCode(6, Poker.HEI),
				Poker.getPokerCode(7, Poker.FANG),Poker.getPokerCode(7, Poker.HEI),
				Poker.getPokerCode(8, Poker.MEI),

				Poker.getPokerCode(9, Poker.FANG),Poker.getPokerCode(9, Poker.MEI),
				Poker.getPokerCode(10, Poker.FANG),
				Poker.getPokerCode(11, Poker.FANG),Poker.getPokerCode(11, Poker.HEI),
				Poker.getPokerCode(13, Poker.FANG)};
			Poker.resetID(hand,1);
			ThirtweenGameData.instance.MyPokerList=hand;
			ThirtweenGameData.instance.CurrSelectedPokers=null;
		}
		
		public void testBipai()
		{
		}
		//塞牌
		private void doPutInPoker(short[] pokers,int index)
		{
			// The row's type is computed before the row is stored. setMyPokerType uses the same
			// index 0 to 2 that picks the row array below. checkInputState runs after both, so it
			// sees the new row.
			PokerTest.printPokers(pokers);
			PokerType pt=getPokerType(PokerUtils.mergePokers(pokers, null));
			ThirtweenGameData.instance.setMyPokerType(pt,index);
			if(index==0)
			{
				ThirtweenGameData.instance.FirstPokers=pokers;
			}
			else if(index==1)
			{
				ThirtweenGameData.instance.SecondPokers=pokers;
			}
			else if(index==2)
			{
				ThirtweenGameData.instance.ThirdPokers=pokers;
			}
			//检查状态
			checkInputState();
		}
		
		/// <summary>
		/// The first row holds at most 3 cards. An empty row rejects a selection larger than 3. A
		/// non-empty row merges the selection only if the total stays within 3. Example: 2 cards in
		/// the row plus 1 selected are merged; plus 2 selected, the method returns with nothing
		/// changed.
		/// </summary>
		public void putInFirst()
		{
			
			short[] select= ThirtweenGameData.instance.CurrSelectedPokers;
			if (select!=null&&select.Length>0)
			{
				
				if(ThirtweenGameData.instance.FirstPokers==null&&select.Length>3)
				{
					return;
				}
				if(ThirtweenGameData.instance.FirstPokers!=null)
				{
					if((ThirtweenGameData.instance.FirstPokers.Length+select.Length)<=3)
					{
						select=PokerUtils.mergePokers(ThirtweenGameData.instance.FirstPokers,select);
					}
					else
					{
						return;
					}
				}
				
				//塞牌到第一道
				doPutInPoker(select,0);
				
				//选中牌已有所消失
				ThirtweenGameData.instance.MyPokerList=PokerUtils.getSubPokers(ThirtweenGameData.instance.MyPokerList, ThirtweenGameData.instance.CurrSelectedPokers);
				//如果当前状态是 冲枪，并且我的手牌还有剩余说明我没有冲枪，将剩余的牌塞其他道中
				if (ThirtweenGameData.instance.MyPokerList != null)
				{
					// MyPokerList was reduced by CurrSelectedPokers only, so cards already in the
					// row are not subtracted again. Any leftover cards go to the second row when
					// PosState is 5 and to the third row when it is 3, and the hand is then
					// emptied.
					if(ThirtweenGameData.instance.PosState==5)
					{
						
						doPutInPoker(PokerUtils.mergePokers(ThirtweenGameData.instance.SecondPokers,ThirtweenGameData.instance.MyPokerList),1);
						ThirtweenGameData.instance.MyPokerList=null;
					}
					else if(ThirtweenGameData.instance.PosState==3)
					{
						
						doPutInPoker(PokerUtils.mergePokers(ThirtweenGameData.instance.ThirdPokers,ThirtweenGameData.instance.MyPokerList),2);
						ThirtweenGameData.instance.MyPokerList=null;
					}
				}
				//清空选择
				ThirtweenGameData.instance.CurrSelectedPokers=null;
			}
		}
		
		/// <summary>
		/// Same rules as putInFirst with a limit of 5 cards. Leftover cards go to the first row
		/// when PosState is 6 and to the third row when it is 3.
		/// </summary>
		public void putInSecond()
		{
			short[] select= ThirtweenGameData.instance.CurrSelectedPokers;
			if (select!=null&&select.Length>0)
			{
				
				if(ThirtweenGameData.instance.SecondPokers==null&&select.Length>5)
				{
					return;
				}
				if(ThirtweenGameData.instance.SecondPokers!=null)
				{
					if((ThirtweenGameData.instance.SecondPokers.Length+select.Length)<=5)
					{
						select=PokerUtils.mergePokers(ThirtweenGameData.instance.SecondPokers,select);
					}
					else
					{
						return;
					}
				}
				//塞牌到第2道
				doPutInPoker(select,1);
				
				//选中牌已有所消失
				ThirtweenGameData.instance.MyPokerList=PokerUtils.getSubPokers(ThirtweenGameData.instance.MyPokerList, ThirtweenGameData.instance.CurrSelectedPokers);
				//如果当前状态是 冲枪，并且我的手牌还有剩余说明我没有冲枪，将剩余的牌塞其他道中
				if (ThirtweenGameData.instance.MyPokerList != null)
				{
					// The two PosState tests are separate ifs, each run while the hand is still
					// non-null.
					if(ThirtweenGameData.instance.PosState==6)
					{
						
						doPutInPoker(PokerUtils.mergePokers(ThirtweenGameData.instance.FirstPokers,ThirtweenGameData.instance.MyPokerList),0);
						ThirtweenGameData.instance.MyPokerList=null;
					}
					if (ThirtweenGameData.instance.PosState == 3)
					{
						
						doPutInPoker(PokerUtils.mergePokers(ThirtweenGameData.instance.ThirdPokers,ThirtweenGameData.instance.MyPokerList),2);
						ThirtweenGameData.instance.MyPokerList=null;
					}
				}
				//清空选择
				ThirtweenGameData.instance.CurrSelectedPokers=null;
			}
		}
		
		/// <summary>
		/// Same rules with a limit of 5 cards for the third row. Leftover cards go to the first row
		/// when PosState is 6 and to the second row when it is 5.
		/// </summary>
		public void putInThird()
		{
			short[] select= ThirtweenGameData.instance.CurrSelectedPokers;
			if (select!=null&&select.Length>0)
			{
				
				if(ThirtweenGameData.instance.ThirdPokers==null&&select.Length>5)
				{
					return;
				}
				if(ThirtweenGameData.instance.ThirdPokers!=null)
				{
					if((ThirtweenGameData.instance.ThirdPokers.Length+select.Length)<=5)
					{
						select=PokerUtils.mergePokers(ThirtweenGameData.instance.ThirdPokers,select);
					}
					else
					{
						return;
					}
				}
				//塞牌到第3道
				doPutInPoker(select,2);
				//选中牌已有所消失
				ThirtweenGameData.instance.MyPokerList=PokerUtils.getSubPokers(ThirtweenGameData.instance.MyPokerList, ThirtweenGameData.instance.CurrSelectedPokers);
				//如果当前状态是 冲枪，并且我的手牌还有剩余说明我没有冲枪，将剩余的牌塞其他道中
				if (ThirtweenGameData.instance.MyPokerList != null)
				{
					if(ThirtweenGameData.instance.PosState==6)
					{
						
						doPutInPoker(PokerUtils.mergePokers(ThirtweenGameData.instance.FirstPokers,ThirtweenGameData.instance.MyPokerList),0);
						ThirtweenGameData.instance.MyPokerList=null;
					}
					if (ThirtweenGameData.instance.PosState == 5)
					{
						
						doPutInPoker(PokerUtils.mergePokers(ThirtweenGameData.instance.SecondPokers,ThirtweenGameData.instance.MyPokerList),1);
						ThirtweenGameData.instance.MyPokerList=null;
					}
				}
				//清空选择
				ThirtweenGameData.instance.CurrSelectedPokers=null;
			}
		}
		//检查状态,主要是倒水报警提示
		private void checkInputState()
		{
			// The alert is shown only in the POS_START state. checkInvertedOrder stays false until
			// all three rows have a stored type.
			if (ThirtweenGameData.instance.PosState == ThirtweenInputPosType.POS_START)
			{
				//13张牌状态，检查倒水
				if(checkInvertedOrder())
				{
					Alert.alert("倒水了！");
				}
			}
		}
		
		
		//撤销第1道
		public void firstBack()
		{
			// Does nothing when the row is empty. Otherwise its cards are merged into the hand,
			// and both the row and its stored type are cleared.
			if(ThirtweenGameData.instance.FirstPokers!=null)
			{
				ThirtweenGameData.instance.MyPokerList=PokerUtils.mergePokers(ThirtweenGameData.instance.MyPokerList,ThirtweenGameData.instance.FirstPokers);
				ThirtweenGameData.instance.FirstPokers=null;
				ThirtweenGameData.instance.setMyPokerType(null,0);
			}
		}
		//撤销第2道
		public void secondBack()
		{
			if(ThirtweenGameData.instance.SecondPokers!=null)
			{
				ThirtweenGameData.instance.MyPokerList=PokerUtils.mergePokers(ThirtweenGameData.instance.MyPokerList,ThirtweenGameData.instance.SecondPokers);
				ThirtweenGameData.instance.SecondPokers=null;
				ThirtweenGameData.instance.setMyPokerType(null,1);
			}
		}
		//撤销第3道
		public void thirdBack()
		{
			if(ThirtweenGameData.instance.ThirdPokers!=null)
			{
				ThirtweenGameData.instance.MyPokerList=PokerUtils.mergePokers(ThirtweenGameData.instance.MyPokerList,ThirtweenGameData.instance.ThirdPokers);
				ThirtweenGameData.instance.ThirdPokers=null;
				ThirtweenGameData.instance.setMyPokerType(null,2);
			}
		}
		
		//撤销全部
		public void allBack()
		{
			// Returns all three rows to the hand, first to third; empty rows are skipped by each
			// call.
			firstBack();
			secondBack();
			thirdBack();
		}
		
		//理牌
		public void myPokerSorting()
		{
			// The sorted result is stored as the new MyPokerList.
			ThirtweenGameData.instance.MyPokerList=Poker.sort(ThirtweenGameData.instance.MyPokerList, ThirtweenSorter.instance);
		}
		
		//提交全部
		public bool submitMyPokers()
		{
			// Nothing is sent unless all three rows hold cards; otherwise the method returns
			// false.
			if (ThirtweenGameData.instance.FirstPokers != null && ThirtweenGameData.instance.SecondPokers != null && ThirtweenGameData.instance.ThirdPokers != null)
			{
				if (checkInvertedOrder())
				{
					// An inverted arrangement is reported and nothing is sent, so the rows stay in
					// place.
					Alert.alert("倒水了！");
					return false;
				}
				PokerType pt=null;
				pt=ThirtweenGameData.instance.getMyPokerType(0);
				if (pt != null)
				{
					// Rows 0, 1 and 2 are sent with position values 1, 2 and 3. A row whose stored
					// type is null is skipped.
					GameSocket.instance.send(new MsgPokerCombination(pt.pokers, pt.type, 1));
					PokerTest.printPokers(pt.pokers);
				}
				
				pt=ThirtweenGameData.instance.getMyPokerType(1);
				if (pt != null)
				{
					GameSocket.instance.send(new MsgPokerCombination(pt.pokers, pt.type, 2));
					PokerTest.printPokers(pt.pokers);
				}
				
				pt=ThirtweenGameData.instance.getMyPokerType(2);
				if (pt != null)
				{
					GameSocket.instance.send(new MsgPokerCombination(pt.pokers, pt.type, 3));
					PokerTest.printPokers(pt.pokers);
				}
				//清空数据
				ThirtweenGameData.instance.clearData();
				return true;
			}
			return false;
		}
		//检查是否倒水
		private bool checkInvertedOrder()
		{
			// Uses the stored row types rather than the card arrays.
			PokerType pk1=ThirtweenGameData.instance.getMyPokerType(0);
			PokerType pk2=ThirtweenGameData.instance.getMyPokerType(1);
			PokerType pk3=ThirtweenGameData.instance.getMyPokerType(2);
			
			// Missing types count as not inverted, so partial arrangements never raise the alert.
			if (pk1 == null || pk2 == null || pk3 == null)
			{
				return false;
			}
			//前面两道倒水-》
			if(ThirtweenPokerTypeCheckerFJ.instance.pk(pk1,pk2,ThirtweenSorter.instance)>0)
			{
				return true;
			}
			//后面两道倒水-》
			if(ThirtweenPokerTypeCheckerFJ.instance.pk(pk2,pk3,ThirtweenSorter.instance)>0)
			{
				return true;
			}
			return false;
		}
		
		//根据选择出来的 牌判断牌型 只限于3张和5张组合
		private PokerType getPokerType(short[] selectPokers)
		{
			// Only 3-card and 5-card rows are classified; any other size, or null, gives null.
			if(selectPokers!=null)
			{
				Poker.sort(selectPokers, ThirtweenSorter.instance);
				int chPType=0;
				PokerType pt=null;
				int[] types;
				int len=0,i=0;
				if(selectPokers.Length==3)
				{
					//判断是否是前道
					types= new int[3]{
						PokerTypes.TYPE_SANTIAO
						,PokerTypes.TYPE_DUI_YI_DA_YI
						,2};
					len=types.Length;
					// Types are tried in list order and the first match wins, so the order of the
					// array decides precedence.
					for(i=0;i<len;i++)
					{
						pt=ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(selectPokers, ThirtweenSorter.instance,types[i],0);
						if (pt !=null)
						{
							return pt;
						}
					}
				}
				else if(selectPokers.Length==5)
				{
					//判断是否是 中道后道
					types=new int[16]{
						PokerTypes.TYPE_FOUR_A
						,32772
						,32770
						,PokerTypes.TYPE_TONGHUASHUN5
						,PokerTypes.TYPE_TIEZHI
						,PokerTypes.TYPE_HULU
						,PokerTypes.TYPE_TONGHUA_DDUI
						,PokerTypes.TYPE_TONGHUA_DUI
						,PokerTypes.TYPE_TONGHUA
						,516
						,514
						,PokerTypes.TYPE_SHUN
						,PokerTypes.TYPE_SANTIAO_DAI_DUI
						,PokerTypes.TYPE_LIANGDUI_DA_YI
						,PokerTypes.TYPE_DUI_YI_DA_SAN
						,4
					};
					len=types.Length;
					// Same first-match rule over the sixteen five-card entries.
					for (i = 0; i < len; i++)
					{
						pt=ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(selectPokers, ThirtweenSorter.instance,types[i],0);
						if (pt != null)
						{
							//修正部分牌型反序
							if (pt.type == 32770 || pt.type == PokerTypes.TYPE_TONGHUASHUN5
							    || pt.type == PokerTypes.TYPE_SHUN || pt.type == 514)
							{
								// For these four result types, the card array is reversed in place
								// before it is returned.
								Array.Reverse(pt.pokers);
							}
							//修正部分牌型对子后置
							if (pt.type == PokerTypes.TYPE_TONGHUA_DUI || pt.type == PokerTypes.TYPE_DUI_YI_DA_SAN)
							{
								// The cards left after every pair is removed are reversed. The
								// pair cards are taken out of pt.pokers and placed ahead of them,
								// so the pairs lead the rebuilt array.
								short[] neData = delDui(pt, ThirtweenSorter.instance);
								Array.Reverse(neData);
								short[] duiData = PokerUtils.getSubPokers(pt.pokers, neData);
								pt.pokers = PokerUtils.mergePokers(duiData, neData);
							}
							return pt;
						}
					}
				}
			}
			return null;
		}
		
		//拆出所有对子
		private short[] delDui(PokerType p,IPokerAccount ps)
		{
			if (p != null)
			{
				// Works on the result of mergePokers rather than on p.pokers directly.
				short[] selData = PokerUtils.mergePokers(p.pokers,null);
				PokerType pt =null;
				IPokerTypeChecker ck=new CheckerPokerSame(PokerTypes.TYPE_DUI_YI_DA_YI,2);
				// Repeatedly finds a group of two equal cards and subtracts it until the checker
				// finds none. Example: 9, 9, 5, 5, K leaves only K. A null PokerType gives null.
				while ((pt = ck.check(selData,ps))!=null)
				{
					selData = PokerUtils.getSubPokers(selData, pt.pokers);
				}
				return selData;
			}
			return null;
		}
		
		
		//查找一副牌中的特殊牌
		public void submitSpecialPoker(int type)
		{
			// Puts every row back into the hand first, so the type is checked against the full
			// hand.
			allBack();
			short[] seq = ThirtweenGameData.instance.MyPokerList;
			if(seq==null)
			{
				return;
			}
			
			Poker.sort(seq,ThirtweenSorter.instance);
			// The requested type is checked on the whole sorted hand. A match is sent with
			// position value 0.
			PokerType pp=ThirtweenPokerTypeCheckerFJ.instance.checkGetByPokerType(seq,ThirtweenSorter.instance,type,0);
			if(pp!=null)
			{
				GameSocket.instance.send(new MsgPokerCombination(pp.pokers, pp.type,0));
			}
			// Shared data is cleared whether or not the requested type was found.
			ThirtweenGameData.instance.clearData();
		}
	}
}
