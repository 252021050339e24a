/*
 * Player-hand controller that routes tile clicks and combination choices into the base
 * controller's selection calls. init subscribes to the clickable hand and drawn-tile lists, the
 * type selection list and the current game data's stat changes, and clear removes the same
 * handlers, so each subscription must stay paired between the two methods. Options shown through
 * showSelectPokers are mirrored into the selection list. The list is emptied once a choice is
 * made, or when the local player's stat does not have bit 1024 set.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;
using com.priravo.game;
using com.priravo.game.poker.ui;
using UnityEngine;


namespace com.priravo.game.majiang.ui
{
	public class MyMaJiangUI : UIMajiangControler
	{

		[SerializeField]
		private PokerTypeSelectionList pokerTypeSelectionList;

		protected override void init ()
		{
			base.init ();
			// Only lists that are UIPokerSelect raise click events; other list types are left
			// unsubscribed.
			if (pokerList is UIPokerSelect)
			{
				((UIPokerSelect)pokerList).onSelectedPokerClick += onClickSelectedPoker;
			}

			if (moPokerList is UIPokerSelect)
			{
				((UIPokerSelect)moPokerList).onSelectedPokerClick += onClickSelectedPoker;
			}

			if(null != pokerTypeSelectionList)
			{
				pokerTypeSelectionList.onSelect += onPokerTypeSelect;
			}

			if (current != null)
			{
				current.onGameStatChange += onGameStatChange;
			}
		}

		protected override void clear ()
		{
			base.clear ();
			if (pokerList is UIPokerSelect)
			{
				((UIPokerSelect)pokerList).onSelectedPokerClick -= onClickSelectedPoker;
			}
			
			if (moPokerList is UIPokerSelect)
			{
				((UIPokerSelect)moPokerList).onSelectedPokerClick -= onClickSelectedPoker;
			}

			if(null != pokerTypeSelectionList)
			{
				pokerTypeSelectionList.onSelect -= onPokerTypeSelect;
			}

			if (current != null)
			{
				current.onGameStatChange -= onGameStatChange;
			}
		}
		
		
		private void onGameStatChange(int actionIndex)
		{
			// Stat changes of other seats are ignored.
			if(actionIndex == GameTable.instance.getMySeatIndex())
			{
				int stat = GamePokerData.getCurrent().getSeatPlayerStat(actionIndex);
				
				// Masks bit 1024; when that bit is clear, the offered combinations are withdrawn.
				int statHu = stat & 1024;
				
				if(statHu != 1024)
				{
					if(pokerTypeSelectionList != null)
					{
						pokerTypeSelectionList.setPokerTypes(null);
					}
				}
			}
		}

		protected override void showSelectPokers(PokerType[] pTypes)
		{
			base.showSelectPokers (pTypes);

			if(pokerTypeSelectionList != null)
			{
				pokerTypeSelectionList.setPokerTypes(pTypes);
			}
		}

		private void onClickSelectedPoker(short poker)
		{
			onPokerSelect(poker);
		}

		private void onPokerTypeSelect ()
		{
			// The selection is forwarded first, then the list is emptied so the same options are
			// not offered again.
			onSelectPokerType(pokerTypeSelectionList.getSelectPokerType());
			pokerTypeSelectionList.setPokerTypes(null);
		}
	}

}
