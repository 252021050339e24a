/*
 * Instantiates bullets and fish groups from Resources prefabs as children of this object.
 */
using UnityEngine;

public class GameSpawner : MonoBehaviour
{
	private GLogic gameLogic;
	public static Vector3 vec3_16 = new Vector3 (1.6f, 1.6f, 1);
	public static Vector3 vec3_15 = new Vector3 (1.5f, 1.5f, 1);
	public void addNewBullet (BulletVo bvo)
	{
		// The bullet takes power mode from its owner's player data before Setup, and the prefab
		// name suffix comes from BulletEntity for that owner. Bullets are scaled 1.6 and fish
		// groups 1.5.
		if (ManagerComponent<GameData>.Instance.players [bvo.owner].powerMode) {
			bvo.powerMode = true;
		}
		string src = "prefabs/bullet/bullet" + BulletEntity.getBulletIndexName (bvo.owner);
		GameObject prefab = (GameObject)Resources.Load (src);
		GameObject gameObject = GameObject.Instantiate (prefab);
		BulletEntity be = gameObject.GetComponent<BulletEntity> ();
		be.Setup (bvo);
		be.gameObject.transform.parent = this.transform;
		be.gameObject.transform.localScale = vec3_16;
		
	}
	public void addNewActive (ActiveVO avo)
	{
		string src = "prefabs/fish/fish";
		GameObject prefab = (GameObject)Resources.Load (src);
		GameObject gameObject = GameObject.Instantiate (prefab);
		// Every fish group starts from the same container prefab; FishEntity.Setup adds the
		// per-fish bodies after parenting and scaling.
		FishEntity fe = gameObject.GetComponent<FishEntity> ();
		fe.gameObject.transform.parent = this.transform;
		fe.gameObject.transform.localScale = vec3_15;
		fe.Setup (avo);
		
	}
	void Start ()
	{
		gameLogic = ManagerComponent<GLogic>.Instance;
	}
}
