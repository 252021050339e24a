/*
 * Picks the best Texas hand of each category from any number of card codes. Each get method sorts
 * the input with a PokerSort and asks PokerUtils for the group it needs (straight, same value or
 * same suit). It then pads that group with leftover cards taken from the front of the sorted
 * remainder, up to five cards in all. It returns null when the group is missing or the input is
 * too short.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.texas
{
		public class TexasCount
		{
				/// <summary>
				/// Every method sorts with sorter; sorter2 is used only in getTongHuaShun's second
				/// search for an ace-first straight.
				/// </summary>
				private PokerSort sorter = new PokerSort(2, false);
				private PokerSort sorter1 = new PokerSort(1, false);
				private PokerSort sorter2 = new PokerSort(1, true);
				public bool DiLongMode = true;//地龙模式，可以计算A,2,3,4,5的顺子，tongHuaShun,

				static private readonly int pokerTotal = 5;

				public TexasCount()
				{
				}

				public short[] getTongHuaShun(short[] pokers)
				{
						pokers=Poker.sort(pokers, sorter);
						// hasFirst is true when a value-1 card comes first after sorting; only
						// then is a second, ace-first search worth doing.
						bool hasFirst=Poker.getPokerValue(pokers[0])==1;
						short[] _9 = PokerUtils.getShun(pokers, pokerTotal, sorter, true);
						if (_9 != null)
						{
								// With that card present and DiLongMode on, a straight flush that
								// already starts with value 1 is kept. Otherwise the cards are
								// re-sorted with sorter2 and searched again: an ace-first result
								// from that pass beats _9, else _9 is returned.
								if(hasFirst && DiLongMode){
										if(Poker.getPokerValue(_9[0])==1)
												return _9;
										pokers=Poker.sort(pokers, sorter2);
										short[] _a=PokerUtils.getShun(pokers,pokerTotal,sorter2,true);
										if(_a!=null && Poker.getPokerValue(_a[0])==1)
												return _a;
										return _9;
								}
								return _9;
						}

						// No straight flush under sorter: the sorter2 pass is accepted only under
						// DiLongMode and only if its first card is value 1.
						pokers=Poker.sort(pokers, sorter2);
						short[] _a1=PokerUtils.getShun(pokers,pokerTotal,sorter2,true);
						if(DiLongMode && _a1!=null && Poker.getPokerValue(_a1[0])==1)
								return _a1;
						return null;
				}

				public short[] getPoker4(short[] pokers)
				{
					if(pokers.Length<4)
							return null;
					pokers=Poker.sort(pokers, sorter);
						short[] _9 = PokerUtils.getSamePoker(pokers, sorter, 4, 4);
						if (_9 != null){
							// With a fifth card, the kicker is the first card of the sorted
							// remainder and goes to index 4, after the four matching cards. With
							// exactly four cards, the four of a kind is returned alone.
							if(pokers.Length>4){
								short[] _sp = PokerUtils.getSubPokers(pokers,_9);
								_sp=Poker.sort(_sp,sorter);
								short[] _result=new short[5];
								_result[4]=_sp[0];
								System.Array.ConstrainedCopy(_9, 0, _result, 0, 4);
								return _result;
							}
							return _9;
						}
						return null;
				}

				public short[] getHuLu(short[] pokers)
				{
					if(pokers.Length<5)
							return null;
						pokers=Poker.sort(pokers, sorter);
						short[] _9 = PokerUtils.getSamePoker(pokers, sorter, 3, 3);
						// The pair is searched only among cards left after the three are removed,
						// so one value is not counted twice. Without such a pair the method
						// returns null, not the bare three.
						if (_9 != null && pokers.Length>4){
							short[] _sp = PokerUtils.getSubPokers(pokers,_9);
							_sp=Poker.sort(_sp,sorter);
							short[] _s1=PokerUtils.getSamePoker(_sp,sorter,2,2);
							if(_s1==null)
								return null;
							short[] _result=new short[5];
							_result[3]=_s1[0];
							_result[4]=_s1[1];
							System.Array.ConstrainedCopy(_9, 0, _result, 0, 3);
							return _result;
						}
						return null;
				}

				public short[] getTongHua(short[] pokers)
				{
					if(pokers.Length<5)
							return null;
					pokers=Poker.sort(pokers, sorter);
						short[] _9 = PokerUtils.getSameStylePoker(pokers, sorter, 5, 5);
						return _9;
				}

				public short[] getShun(short[] pokers)
				{
					if(pokers.Length<5)
							return null;
					pokers=Poker.sort(pokers, sorter);
					short[] _9 = PokerUtils.getShun(pokers, 5,sorter,false);
						return _9;
				}

				public short[] getPoker3(short[] pokers)
				{
					if(pokers.Length<3)
							return null;
						pokers=Poker.sort(pokers, sorter);
						short[] _9 = PokerUtils.getSamePoker(pokers, sorter, 3, 3);
						if (_9 != null){
							if(pokers.Length==3)
								return _9;
							short[] _sp = PokerUtils.getSubPokers(pokers,_9);
							// Length is min(5, n). With n = 4 there is one kicker, at index 3, and
							// the _sp.Length guards keep index 4 from being written. With n >= 5,
							// two kickers fill indexes 3 and 4.
							short[] _result=new short[System.Math.Min(5,pokers.Length)];
							if(_sp.Length>1)
								_sp=Poker.sort(_sp,sorter);
							_result[3]=_sp[0];
							if(_sp.Length>1)
								_result[4]=_sp[1];
							System.Array.ConstrainedCopy(_9, 0, _result, 0, 3);
							return _result;
						}
						return null;
				}

				public short[] getDui2(short[] pokers)
				{
					if(pokers.Length<4)
							return null;
					pokers=Poker.sort(pokers, sorter);
						short[] _9 = PokerUtils.getSamePoker(pokers, sorter, 2, 2);
						if (_9 != null && pokers.Length>3){
							short[] _sp = PokerUtils.getSubPokers(pokers,_9);
							_sp=Poker.sort(_sp,sorter);
							short[] _9_1= PokerUtils.getSamePoker(_sp, sorter, 2, 2);
							if(_9_1==null)
								return null;
							_sp=PokerUtils.getSubPokers(_sp,_9_1);
							short[] _result;
							// With exactly four cards the two pairs are the whole hand. With more,
							// the first card left after both pairs are removed becomes the kicker
							// at index 4.
							if(pokers.Length>4){
									_result=new short[5];
								if(_sp.Length>1)
									_sp=Poker.sort(_sp,sorter);
								_result[4]=_sp[0];
							}else{
									_result=new short[4];
							}
							_result[2]=_9_1[0];
							_result[3]=_9_1[1];
							System.Array.ConstrainedCopy(_9, 0, _result, 0, 2);
							return _result;
						}
						return null;
				}

				public short[] getDui(short[] pokers)
				{
					if(pokers.Length<2)
							return null;
					pokers=Poker.sort(pokers, sorter);
						short[] _9 = PokerUtils.getSamePoker(pokers, sorter, 2, 2);
						if (_9 != null){
							if(pokers.Length==2)
								return _9;
							short[] _sp = PokerUtils.getSubPokers(pokers,_9);
							short[] _result=new short[System.Math.Min(5,pokers.Length)];
							if(_sp.Length>1)
								_sp=Poker.sort(_sp,sorter);
							System.Array.ConstrainedCopy(_9, 0, _result, 0, 2);
							// Copies at most three kickers after the pair, so the result holds
							// min(5, n) cards; for example, n = 4 gives the pair plus two kickers.
							System.Array.ConstrainedCopy(_sp, 0, _result, 2, System.Math.Min(3,_sp.Length));
							return _result;
						}
						return null;
				}

		public short[] getBigPoker(short[] pokers)
		{
			if(pokers.Length<1)
				return null;
			pokers=Poker.sort(pokers, sorter);
			short[] _9=new short[System.Math.Min(5,pokers.Length)];
			System.Array.ConstrainedCopy(pokers,0,_9,0,_9.Length);
			return _9;
		}
		}
}
