/*
 * Cycles through the local player's card hints. Each tishi() call fetches the seat's hint list
 * from PokerCominationData.uiNoteInstance, selects one entry in pokerList and advances index. Any
 * seat data change on that instance resets index, so the next call starts again from the first
 * hint.
 */
using UnityEngine;
using com.priravo.game;
using com.priravo.game.poker;
using com.priravo.game.poker.core;

public class UIPokerRemoteTishi : MonoBehaviour {

    [SerializeField]
    private AbstractPokerList pokerList;

    /// <summary>
    /// Hint list as last fetched by tishi(); it stays null until the first call, and until then
    /// tishi(int) does nothing.
    /// </summary>
    private PokerType[] pTypes;
    private int index;

    void Start()
    {
        init();

    }



    void OnDestroy()
    {
        clear();
    }


    private void init()
    {
        PokerCominationData.uiNoteInstance.onSeatDataAddChange += new OnIntEvent(onChuPaiDataChange);
    }

    private void clear()
    {
        PokerCominationData.uiNoteInstance.onSeatDataAddChange -= new OnIntEvent(onChuPaiDataChange);
    }
    private void onChuPaiDataChange(int id)
    {
        reset();
    }

    public void reset()
    {
        index = 0;
    }



    public void tishi()
    {
        int seatIndex = GameTable.instance.getMySeatIndex();
        // The list is fetched again on every call, so a changed hint set is used at once.
        pTypes = PokerCominationData.uiNoteInstance.getSeatPokerTypes(seatIndex, 512);
        tishi(index);
        // With three hints, successive calls select entries 0, 1, 2 and then 0 again, because
        // tishi(int) wraps index by the list length.
        index++;
    }

    public void tishi(int index)
    {
        if (pTypes != null)
        {
            int length = pTypes.Length;
            int i = index % length;
            var tip = pTypes[i];
            if (tip != null)
            {

                pokerList.setSelectedPokers(tip.pokers);

            }
            else
            {

                // A null hint entry clears the selection.
                pokerList.setSelectedPokers(null);
            }
        }
    }
}
