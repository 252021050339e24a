/*
 * Per-seat logic over one PlayerVo. Fire builds a bullet from the seat's cannon position toward a
 * point, registers it in GameData and records the shot direction; lockFish and startPowerMode
 * update lock and power state.
 */
using UnityEngine;

public class PlayerLogic {
	private PlayerVo pvo ;
	private GameData GD;

	public PlayerLogic(PlayerVo _pvo)
	{
		pvo = _pvo;
		GD = ManagerComponent<GameData>.Instance;
	}

	public BulletVo Fire(double start_time,Vector2 dir,int index_id){

			BulletVo bvo = new BulletVo();
			bvo.index_id = index_id;
			bvo.start_pos = pvo.start_pos;
			// The argument is a target point, not a direction. Aiming at the cannon position
			// itself gives a zero vector, since Normalize leaves too-small vectors at zero.
			Vector2 target_dir = dir - pvo.start_pos;
			target_dir.Normalize();
			bvo.target_dir = target_dir;
			bvo.start_time = start_time;
			bvo.owner = pvo.index;
			bvo.last_pos = pvo.start_pos;
			GD.addNewBullet(bvo);
			bvo.stateType = GameData.BulletState.living;
		pvo.shot_dir = target_dir;
		return bvo;
	}

	public void lockFish(int fishID){
		if(fishID > 0){
			this.pvo.lastLockTime = Time.time;

		}
		pvo.lockFishId = fishID;
	}

	public void startPowerMode(double startTime){
		pvo.powerStartTime = startTime;
		pvo.powerMode = true;
	}

}
