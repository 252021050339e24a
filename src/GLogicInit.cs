/*
 * Creates the records for new players and moving targets. Each record goes into GameData's shared
 * collections, and a matching logic object goes into GLogic's maps under the same seat index or
 * instance id. GLogicRecovery later removes both by those same keys.
 */
using UnityEngine;

public class GLogicInit
{
	GLogic gameLogic;
	GameData GD;

	public GLogicInit (GLogic gl)
	{
		this.gameLogic = gl;
		this.GD = ManagerComponent<GameData>.Instance;
	}

	/// <summary>
	/// The seat index picks the cannon position from Configs.playPos and keys both GameData.players
	/// and playList; a seat that is already occupied is overwritten.
	/// </summary>
	public void initNewPlayer(int index,int playerId,string playerName){
		PlayerVo pvo = new PlayerVo ();
		pvo.playId = playerId;
		pvo.playName = playerName;
		pvo.start_pos = Configs.playPos [index];
		pvo.index = index;
		this.GD.initNewPlayer (index, pvo);
		PlayerLogic pl = new PlayerLogic (pvo);
		this.gameLogic.playList [index] = pl;
	}



	/// <summary>
	/// Straight-line version: only start and end points are set, and last_pos begins at the start
	/// point.
	/// </summary>
	public ActiveVO addNewActive(int bonusId,int indexId, int base_id, double start_time,float start_pos_x,float start_pos_y,float end_pos_x,float end_pos_y,GameData.ActiveMoveType type,float speed){
		ActiveVO avo = new ActiveVO();
		avo.bonus_id = bonusId;
		avo.base_id = base_id;
		avo.index_id = indexId;
		avo.start_time = start_time;
		avo.start_pos.x = start_pos_x;
		avo.start_pos.y = start_pos_y;
		avo.end_pos.x = end_pos_x;
		avo.end_pos.y = end_pos_y;
		avo.last_pos.x = start_pos_x;
		avo.last_pos.y = start_pos_y;
		avo.moveType = type;
		avo.base_speed = speed;

		// A base_id that is missing from the fish config is logged before size is read from that
		// config.
		if (!ManagerComponent<GameCfg>.Instance.activeCfg.dic.ContainsKey (avo.base_id)) {
			CPDebug.LogError("fish config can't find "+avo.base_id.ToString());
		}
		avo.size = ManagerComponent<GameCfg>.Instance.activeCfg.dic [avo.base_id].size;
		this.GD.addNewActive (avo);
		ActiveLogic al = new ActiveLogic (avo);
		// Keyed by indexId, the same key GLogicRecovery.RemoveActive uses to take it out again.
		this.gameLogic.activeList[indexId] = al;
		return avo;
	}


	/// <summary>
	/// Curve version: also stores the two control points of a cubic path.
	/// </summary>
	public ActiveVO addNewActive(int bonusId, int indexId, int base_id, double start_time,float start_pos_x,float start_pos_y,float end_pos_x,float end_pos_y,float c1_x,float c1_y,float c2_x,float c2_y, GameData.ActiveMoveType type,float speed){
		ActiveVO avo = new ActiveVO();
		avo.bonus_id = bonusId;
		avo.base_id = base_id;
		avo.index_id = indexId;
		avo.start_time = start_time;
		avo.start_pos.x = start_pos_x;
		avo.start_pos.y = start_pos_y;
		avo.end_pos.x = end_pos_x;
		avo.end_pos.y = end_pos_y;
		avo.last_pos.x = start_pos_x;
		avo.last_pos.y = start_pos_y;
		avo.moveType = type;
		avo.base_speed = speed;
		avo.c1_pos.x = c1_x;
		avo.c1_pos.y = c1_y;
		avo.c2_pos.x = c2_x;
		avo.c2_pos.y = c2_y;
		if (!ManagerComponent<GameCfg>.Instance.activeCfg.dic.ContainsKey (avo.base_id)) {
			CPDebug.LogError("fish config can't find "+avo.base_id.ToString());
		}
		avo.size = ManagerComponent<GameCfg>.Instance.activeCfg.dic [avo.base_id].size;
		this.GD.addNewActive (avo);
		ActiveLogic al = new ActiveLogic (avo);
		this.gameLogic.activeList[indexId] = al;
		return avo;
	}


}
