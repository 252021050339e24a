/*
 * Shows a temporary tag graphic at a player's seat whenever a pop-tag game event arrives. Each
 * event picks a prefab from tagShowList by its type byte and clones it under the seat transform
 * resolved from the server seat index, then tells the clone which image to show. The clone is
 * tracked in showersDic, and when the message carries a positive time in milliseconds a coroutine
 * destroys it later. Seat transforms are kept in a reordered array that is rebuilt whenever the
 * seat count changes, and every clone still shown is destroyed with the component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.priravo.game.message;
using com.priravo.net;
using com.priravo.game;
using com.priravo.utils;
using com.priravo.game.ui;

public class GamePopTagShowContorler : UISeatReset
{
    /// <summary>
    /// Seat count used both to reorder seatLocs and to map server seat indices to display slots.
    /// </summary>
    [SerializeField]
    private int seatTotal = 4;
    [SerializeField]
    private Transform[] seatLocs;
	/// <summary>
	/// Prefabs indexed by the message's type byte; a missing or out-of-range entry shows nothing.
	/// </summary>
	[SerializeField]
	private UIDisplayTagSwitch[] tagShowList;
    /// <summary>
    /// seatLocs reordered so that the seats passing the inherited check come first, in their
    /// original order.
    /// </summary>
    private Transform[] shunXuSeatLocs;
    
	/// <summary>
	/// Live tag clones mapped to the remote time they appeared; membership decides whether a timed
	/// removal still destroys anything.
	/// </summary>
	private Dictionary<UIDisplayTagSwitch, double> showersDic = new Dictionary<UIDisplayTagSwitch, double>();

	void Start()
	{
        // The seat order is built before subscribing, so the first event can already resolve a
        // seat.
        checkMakeShunXuSeats();
		GameEventCenter.instance.onPopTagShow += onPopTagShow;
	}

    void OnDestroy()
	{
		GameEventCenter.instance.onPopTagShow -= onPopTagShow;
        // Pending timed removals are stopped first, then the loop below destroys whatever is still
        // tracked.
        StopAllCoroutines();
        try
        {
            foreach (KeyValuePair<UIDisplayTagSwitch, double> kvp in showersDic)
            {
                Destroy(kvp.Key.gameObject);
            }
            showersDic.Clear();
        }
        catch (System.Exception) { }
	}

    private void checkMakeShunXuSeats()
    {
        int i, len;
        // The array is allocated and filled with seatLocs in order only on the first call; later
        // calls overwrite its leading slots in place, and trailing slots keep earlier values.
        if (shunXuSeatLocs == null)
        {
            shunXuSeatLocs = new Transform[seatLocs.Length];
            for (i = 0, len = seatLocs.Length; i < len; i++)
            {
                shunXuSeatLocs[i] = seatLocs[i];
            }
        }
        int count = 0;
        // Example: with 4 seat transforms and a check that passes for indices 0 and 2, slots 0 and
        // 1 become seatLocs[0] and seatLocs[2], while slots 2 and 3 keep their previous
        // transforms.
        for (i = 0, len = seatLocs.Length; i < len; i++)
        {
            if (check(i, seatTotal))
            {
                shunXuSeatLocs[count] = seatLocs[i];
                count++;
            }
        }
    }

    /// <summary>
    /// Called with a new seat count; rebuilds the seat order so later tags map to the right
    /// transforms.
    /// </summary>
    public override void setSeatTotal(int seatTotal)
    {
        this.seatTotal = seatTotal;
        checkMakeShunXuSeats();
    }

	private void onPopTagShow(AbstratMessage _msg)
	{
		// The explicit cast throws for any other message type; the null test only covers a null
		// message.
		MsgGamePopTag msg = (MsgGamePopTag)_msg;
		if (msg != null)
		{
			int seatIndex = msg.getSeatIndex();
			int ui = msg.getUI();
			byte type = msg.getType();

			Transform loc = getLoc(seatIndex);
			
			// The type byte doubles as an index into tagShowList, so type 2 needs at least three
			// prefabs.
			if (loc != null && tagShowList != null && tagShowList.Length > type)
			{
				UIDisplayTagSwitch shower = tagShowList[type];
                if(shower != null)
                {
					UIDisplayTagSwitch newShower = GameObject.Instantiate(shower) as UIDisplayTagSwitch;
                    if(newShower != null)
                    {
    					// The clone is reparented first, then its scale, rotation and position are
    					// reset, so it sits exactly on the seat transform whatever the prefab's
    					// own transform.
    					newShower.gameObject.transform.SetParent(loc);
                        newShower.gameObject.transform.localScale = Vector3.one;
                        newShower.gameObject.transform.localEulerAngles = Vector3.zero;
                        newShower.gameObject.transform.localPosition = Vector3.zero;
    					newShower.showTag(ui);
    					// Tracked so that OnDestroy can clean it up even when no removal is
    					// scheduled.
    					showersDic.Add(newShower, RemoteTimer.getRemoteTime());
    					int showTime = msg.getTime();
    					// A time of zero or less leaves the tag in place until this component is
    					// destroyed.
    					if(showTime > 0)
    					{
    						StartCoroutine(removeShower(newShower, showTime));
    					}
                    }
				}
			}
		}
	}

	IEnumerator removeShower(UIDisplayTagSwitch shower, int showTime)
	{
		// Milliseconds to seconds, e.g. 2500 becomes 2.5.
		float sec = showTime / 1000f;
		yield return new WaitForSeconds(sec);
		removeShower(shower);
	}

	void removeShower(UIDisplayTagSwitch shower)
	{
        try
        {
            // Only tracked clones are destroyed, so a clone already removed by OnDestroy is not
            // destroyed twice.
            if (showersDic.ContainsKey(shower))
            {
                showersDic.Remove(shower);
                Destroy(shower.gameObject);
            }
        }
        catch (System.Exception) { }
	}

	private Transform getLoc(int seatIndex)
	{
		// Converts the server seat to a display slot relative to the local player's seat; an index
		// past the end of the array yields null and the tag is dropped.
		int index = SeatUtils.getDisplayIndexBySeatIndex(seatIndex, GameTable.instance.getMySeatIndex(), seatTotal);
        if (shunXuSeatLocs != null && index < shunXuSeatLocs.Length)
		{
            return shunXuSeatLocs[index];
		}
		return null;
	}
}
