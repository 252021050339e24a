/*
 * Drives the local player's shooting. fire checks score, fire rate and bullet limits, then creates
 * the bullet locally and reports it to the local server. updata later matches recorded hits
 * against bullet-id keys by fire time and reports them. The in-flight count rises in fire and
 * falls only in bulletRemove, and lock targets are set by startLockFish and cleared by
 * cancelLockFish.
 */
using UnityEngine;
using com.priravo.gate.message;
using System.Collections.Generic;

public class LocalPlayerLogic {
	private double lastFireTime;
	private LocalPlayerData localPlayerData;
	GLogic gameLogic;
	private double removeKey;
	public LocalPlayerLogic(LocalPlayerData lpd){
		this.lastFireTime = 0;
		this.localPlayerData = lpd;
		this.gameLogic = ManagerComponent<GLogic> .Instance;
	}

	public PlayerVo getPlayerVo(){
		int index = this.localPlayerData.index;
		return ManagerComponent<GameData>.Instance.players [index];
	}

	public void addBets(){
		int new_score = this.getPlayerVo ().score + Configs.ADDBets;
		G.Ins.localServer.changeBulletBets (1);

	}
	public void cutDownBets(){
		int new_score = this.getPlayerVo ().score - Configs.ADDBets;
		G.Ins.localServer.changeBulletBets (-1);

	}

	/// <summary>
	/// Checks run in this order: no player record, not enough points, too soon after the last shot,
	/// too many bullets in flight. Not enough points also stops auto-play and opens the exchange
	/// panel.
	/// </summary>
	public void fire(Vector2 pos){
		if (this.getPlayerVo () == null)
			return;
		if (!enoughScore ()) {
			ManagerComponent<GameData>.Instance.localPlayerData.autoPlay = false;
			G.Ins.fishUI.showExchangeScore ();
			return;
		}
		double endtime = ServiceLocator<ClockTimer>.Instance.GameMillisecond;
		// lastFireTime moves only after these checks pass, so rejected attempts do not restart the
		// gap.
		if ((endtime - this.lastFireTime) < Configs.minShotTimeGap) {
			return;
		}
		if(this.localPlayerData.allBulletNum > Configs.sameTimeMaxBullet)
		   {
			return;
		}

		this.localPlayerData.allBulletNum ++;
		int lockFishId = ManagerComponent<GameData>.Instance.localPlayerData.lockFish;
		// When locked on a target no longer in activeList, nothing is fired and the bullet count
		// is lowered again.
		if(lockFishId > 0){
			if(this.gameLogic.activeList.ContainsKey(lockFishId)){
				// A locked shot aims at the target's last known position, not at the clicked
				// point.
				this.localfire(endtime,this.gameLogic.activeList[lockFishId].vo.last_pos,-1);
				G.Ins.localServer.localLockFireBullet(endtime,lockFishId);
			}else{
				this.localPlayerData.allBulletNum --;
			}
		}else{
			this.localfire(endtime,pos,-1);
			G.Ins.localServer.localFireBullet(endtime,pos);
		}
		G.Ins.playerMgr.GetPlayer (this.localPlayerData.index).shot ();
		this.lastFireTime = endtime;
	}

	public void localfire(double start_time,Vector2 pos,int index_id){
		BulletVo bvo = ManagerComponent<GLogic>.Instance.GetPlayer (this.localPlayerData.index).Fire(start_time, pos, index_id);
		bvo.local_start_time = start_time;
		int lockFishInsId = ManagerComponent<GameData>.Instance.localPlayerData.lockFish;
		if(lockFishInsId > 0){
			bvo.lock_fishid = ManagerComponent<GameData>.Instance.localPlayerData.lockFish;
			gameLogic.GetPlayer(this.localPlayerData.index).lockFish(bvo.lock_fishid);
		}
		G.Ins.gameSpawner.addNewBullet(bvo);
	}

	/// <summary>
	/// Handles at most one pending hit per call. The entry sent on the previous call is removed
	/// first. Then the first hit whose fire time lies within 2 ms of a bullet-id key is reported.
	/// </summary>
	public void updata(){
		if(removeKey > 0){
			this.localPlayerData.localHitData.Remove(removeKey);
			this.localPlayerData.bulletIds.Remove(removeKey);
			removeKey = 0;
		}
		if(this.localPlayerData.localHitData.Count <= 0) return;
		double add_time = 0;
		foreach(double timer in this.localPlayerData.localHitData.Keys){
			foreach(double bullet_time in this.localPlayerData.bulletIds.Keys){
				if(Mathf.Abs((float)(timer - bullet_time)) < 2){
					add_time = timer;
					break;
				}
			}
			if(add_time > 0){
				break;
			}
		}
		if(add_time > 0){
			BulletVo bvo = this.localPlayerData.localHitData[add_time];
			bvo.index_id = this.localPlayerData.bulletIds[add_time];
			G.Ins.localServer.bulletHitFish(bvo,bvo.fishIndexs);
			removeKey = add_time;
		}
	
	}

	public void startLockFish(int lockFishInsId){
		this.localPlayerData.lockFish = lockFishInsId;
		this.localPlayerData.lockMode = true;
	}

	public void cancelLockFish(){
		this.localPlayerData.lockFish = -1;
		this.localPlayerData.lockMode = false;
	}

	public void bulletRemove(BulletVo bvo){
		this.localPlayerData.allBulletNum --;
	}

	/// <summary>
	/// Enough means the user's score in GameDataCenter is at least PlayerVo.score; a missing user
	/// record counts as not enough.
	/// </summary>
	private bool enoughScore(){
		int uid = this.getPlayerVo().playId;
		MsgUserInfo myInfo = GameDataCenter.userDataCenter.getData (uid);
		if (myInfo == null) {
			uid = this.getPlayerVo().playId;
			return false;
		}
		if(myInfo.score>=this.getPlayerVo().score){
			return true;
		}
		return false;
	}

}
