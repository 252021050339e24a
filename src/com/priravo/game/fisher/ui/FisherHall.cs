/*
 * Two UI behaviours. FisherHall switches its Animator to mode 0 in the hall room and mode 1
 * elsewhere whenever the player's room changes; LeftMenu toggles an Animator's show flag.
 */
using UnityEngine;

using com.priravo.gate;
using com.priravo.gate.message;
using com.priravo.uicomp;
using com.priravo.game;
using com.priravo.game.fisher.ui;
using com.priravo.gate.room;
using com.priravo.gate.room.ui;

namespace com.priravo.game.fisher.ui
{
#region  |------- FisherHall 游戏大厅 -------|
    public class FisherHall : RoomKeepUI
    {
        [SerializeField]
        Animator anim;

        [SerializeField]
        int hallRoomID = 1000;

        /// <summary>
        /// Runs the room check once at start so the mode is set before any room change arrives.
        /// </summary>
        protected override void onStart()
        {
            this.onMyRoomChange();
        }

        protected override void onMyRoomChange()
        {
            base.onMyRoomChange();
            if (GameDataCenter.getCurrentRoomID() == hallRoomID)
            {
                anim.SetInteger("mode", 0);
            }
            else
            {
                anim.SetInteger("mode", 1);
            }
        }
    }
    #endregion
}

public class LeftMenu : MonoBehaviour {

	[SerializeField]Animator anim;

	/// <summary>
	/// Falls back to the Animator on the same GameObject when none is assigned in the inspector.
	/// </summary>
	void Start () {
		if(anim == null){
			anim = GetComponent<Animator>();
		}
	}
	
	void Update () {
	
	}


	public void show(){
		anim.SetBool("show",true);
	}

	public void hide(){
		anim.SetBool("show",false);
	}
}
