/*
 * Singleton holding the loaded fish and path tables plus shared game constants; init must run
 * before activeCfg or activePathCfg is read.
 */
using UnityEngine;

public class GameCfg: ManagerComponent<GameCfg> {

	public ActiveCfg activeCfg;
	public ActivePathCfg activePathCfg;

	public static int EFF_CDTIME = 1;
	public static int EFF_BIGBANG = 2;
	public static double CDTIMELENGTH = 5000;

	public static int EFF_HIDE = 1000;

	public static int EFF_POWER = 1;

	public static int MAX_SCORES = 900000;

	public void init(){
		this.activeCfg = new ActiveCfg ();
		this.activePathCfg = new ActivePathCfg ();
	}


}
