/*
 * Shows in a poker list the pokers that belong to the tile code last pressed down through
 * UIPokerSelectCenter. It looks them up for the local seat under the tag PRE plus the code. A zero
 * code empties the list. The last code that found types is kept so that the list can be rebuilt
 * for the same tile.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using UnityEngine;

public class UIMajiangDaTingListShow:MonoBehaviour
{
    public AbstractPokerList pokerList;

    /// <summary>
    /// Offset added to a tile code to form the lookup tag; code 25 gives tag 1000025.
    /// </summary>
    private const int PRE = 1000000; 



    /// <summary>
    /// Last code whose lookup returned types; zero means no tile is being shown.
    /// </summary>
    private short lastCode;

    private void Start()
    {
        // Subscribed for the whole life of the object; OnDisable only empties the list and leaves
        // the handler attached.
        UIPokerSelectCenter.onPokerDown += onClick;
    }

    private void OnDestroy()
    {
        UIPokerSelectCenter.onPokerDown -= onClick;
    }

    private void OnDisable()
    {
        pokerList.setPokers(null);
    }


    private void onClick(short code)
    {
        // Code 0 is the signal to drop everything, including the remembered code.
        if (code==0)
        {
            lastCode = 0;
            pokerList.setPokers(null);
            return;
        }

        int mySeatIndex = GameTable.instance.getMySeatIndex();
        int tag = PRE + code;
        PokerType[] types = PokerCominationData.uiNoteInstance.getSeatPokerTypes(mySeatIndex, tag);
        pokerList.setPokers(PokerTypeUtils.getPokersByPokerTypes(types));
        // lastCode moves only when types were found, so a code with no entry empties the list but
        // keeps the earlier code.
        if (types!=null)
        {
            lastCode = code;
        }
    }

    private void seatAddChange(int seatIndex)
    {
        int mySeatIndex = GameTable.instance.getMySeatIndex();
        // Rebuilds only for the local seat, and only while a code is remembered.
        if (seatIndex==mySeatIndex && lastCode!=0)
        {
            onClick(lastCode);
        }
    }
}
