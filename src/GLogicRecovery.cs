/*
 * Undoes what GLogicInit creates. Targets and players are removed from both GameData and GLogic's
 * maps, and bullets from GameData only.
 */
using UnityEngine;

public class GLogicRecovery
{
	GLogic gameLogic;
	GameData GD;

	public GLogicRecovery(GLogic gl)
	{
		this.gameLogic = gl;
		this.GD = ManagerComponent<GameData>.Instance;

	}

	public void RemoveActive(ActiveVO avo){
		this.GD.activeList.Remove (avo);
		this.gameLogic.activeList.Remove (avo.index_id);
	}
	public void RemoveBullet(BulletVo bvo){
		this.GD.bulletList.Remove (bvo);
	}
	/// <summary>
	/// Both removals are guarded, so clearing an empty seat does nothing.
	/// </summary>
	public void RemovePlayer(int index){
		if (this.GD.players.ContainsKey (index)) {
			this.GD.players.Remove (index);
		}
		if (this.gameLogic.playList.ContainsKey (index)) {
			this.gameLogic.playList.Remove (index);
		}
	}

}
