/*
 * Validates and drives the suit toggles before a room is created. When the Isontg toggle is on,
 * the suit toggles leave their ToggleGroup so exactly two can be chosen. In that mode jilu records
 * the locked picks and add counts them. Otherwise the group keeps the toggles exclusive. OnClick
 * creates the room through UIRoomCreate only when the two-pick rule holds.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.gate.room.ui;
public class ToggleGropuTwo : MonoBehaviour {



    [SerializeField]
    private Toggle[] toggles;

    [SerializeField]
    private Toggle Isontg;

    [SerializeField]
    private UIRoomCreate uiroom;

    [SerializeField]
    private ToggleGroup group;

    /// <summary>
    /// Holds up to two locked-in suit toggles picked in two-select mode; add is the index of the
    /// next free slot.
    /// </summary>
    private Toggle[] jilu = new Toggle[2];

    private int add;

	// Use this for initialization
	void Start () {
	
	}


    public void OnClick()
    {
        int num = 0;
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].isOn)
            {
                num++;
            }
        }
        // Two-select mode needs exactly two toggles on, so for example one or three toggles on
        // shows an alert instead of creating the room.
        if (Isontg.isOn)
        {
            if (num == 2)
            {
                uiroom.createRoom();
            }
            else
            {
                Alert.alert("6人需要选择2个花色");
            }
        }
        else
        {
            uiroom.createRoom();
        }
    }

    public void Sixren()
    {
        Isontg.interactable = false;
        if (Isontg.isOn)
        {
            toggles[0].isOn = true;
            toggles[0].interactable = false;
            jilu[0] = toggles[0];
            add = 1;
            // Leaving the group lets toggles[0] stay on while a second toggle is also turned on.
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].group = null;
            }
        }
        else
        {
            // Restores exclusive single selection: every toggle is unlocked and turned off, both
            // picks are cleared, and toggles[0] becomes the default.
            Isontg.interactable = true;
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].group = group;
                toggles[i].isOn = false;
                toggles[i].interactable = true;

            }
            toggles[0].isOn = true;
            jilu[0] = null;
            jilu[1] = null;
        }
    }

    public void TogOnClic(int id)
    {
        if (Isontg.isOn && toggles[id].isOn)
        {
            // With one pick recorded, the new toggle fills slot 1 and is locked. With two already
            // recorded, both are turned off and unlocked and the new toggle becomes the sole pick.
            // For example, picking C after A and B leaves only C, with add back at 1.
            if (add < 2)
            {
                jilu[add] = toggles[id];
                jilu[add].interactable = false;
                add++;
            }
            else {
                jilu[0].isOn = false;
                jilu[0].interactable = true;
                jilu[1].isOn = false;
                jilu[1].interactable = true;
                jilu[0] = toggles[id];
                jilu[0].interactable = false;
                add = 1;
            }
        }

    }


    
}
