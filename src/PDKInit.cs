/*
 * On scene start, registers a PDKRule parser under protocol code 3000 and a PDKGameInit under game
 * type 600, so the shared parser registry and GameSwitch can dispatch to them.
 */
using UnityEngine;
using com.priravo.pdp;
using com.priravo.game;
using com.priravo.game.poker.ddz;
using com.priravo.game.poker.pdk;

public class PDKInit : MonoBehaviour{

    private const int PDK_PROTOCAL_CODE = 3000;
    private const int PDK_GAME_TYPE = 600;
    
    // Use this for initialization
	void Start () {
        AbstractProtocalDataParser.reg(PDK_PROTOCAL_CODE, new PDKRule());
        GameSwitch.getInstance().reg(PDK_GAME_TYPE, new PDKGameInit());
	}
	
	
}
