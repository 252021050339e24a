/*
 * On start, registers the DDZ rule parser under its rule type and the DDZ game initializer under
 * the DDZ menu game type.
 */
using UnityEngine;
using com.priravo.pdp;
using com.priravo.game;
using com.priravo.game.poker;
using com.priravo.game.poker.ddz;

public class DDZInit : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		AbstractProtocalDataParser.reg(ConstRuleType.DDZ, new DDZRule());
		GameSwitch.getInstance().reg(ConstGameType.DDZ_STAT_MENU, new DDZGameInit());
	}
}
