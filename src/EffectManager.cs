/*
 * Spawns short-lived visual effects under this object from Resources prefabs: nets, score pop-ups,
 * flying coins, the sea wave, and frozen or named effects. Most methods take bottom-left stage
 * coordinates and shift them by half the screen into this parent's centre-origin local space.
 * addNewNet instead takes a position that is already local. Per-player displays are forwarded to
 * the player object fetched through G.Ins.playerMgr.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {
    Vector3 eulerAngles = new Vector3(0, 0, 0);
	// Use this for initialization
	void Start () {
        

	}

    /// <summary>
    /// Loads prefabs/net/net_ followed by id, so id must match an existing prefab. That prefab must
    /// carry a NetEntity, which receives the owning seat index.
    /// </summary>
    public void addNewNet(int id, Vector3 pos, int playerIndex) {
		string PATH_NAME_BULLET = "prefabs/net/net_" + id.ToString();
        CPDebug.Log(PATH_NAME_BULLET);
        GameObject tPrefab = (GameObject)Resources.Load(PATH_NAME_BULLET);
        GameObject newObj = GameObject.Instantiate(tPrefab);
        newObj.GetComponent<NetEntity>().Setup(playerIndex);
        // Assigning transform.parent keeps the world transform, so scale and position are set only
        // after reparenting to make them local to this object.
        newObj.transform.parent = gameObject.transform;
        newObj.transform.localScale = Vector3.one;
        newObj.transform.localPosition = pos;
    }

    public void addNewPointNumber(int num, Vector2 pos) {
		string PATH_NAME_BULLET = "prefabs/game/PointNumber";
        CPDebug.Log(PATH_NAME_BULLET);
        GameObject tPrefab = (GameObject)Resources.Load(PATH_NAME_BULLET);
        GameObject newObj = GameObject.Instantiate(tPrefab);
        newObj.GetComponent<PointNumber>().Setup(num);
        newObj.transform.parent = gameObject.transform;
        newObj.transform.localScale =Vector3.one ;
        Vector3 newPos = new Vector3(pos.x - Configs.screenWidth_ / 2, pos.y- Configs.screenHeight_ / 2, 0);
        newPos.z = 0;
        newObj.transform.localPosition = newPos;
    }

    /// <summary>
    /// Spawns one coin per full 1000 of num, laid out in a row from pos at spacing 100 for gold and
    /// 70 for silver. Each coin flies to toPos with a start delay that grows with its index. The
    /// check after each coin stops once i exceeds 8, so at most 10 coins appear: num 4500 gives 4
    /// coins, num 25000 gives 10, and num below 1000 gives none.
    /// </summary>
    public void addNewFlyCoin(int num, Vector2 pos, Vector2 toPos,bool gold) {
        string PATH_NAME_BULLET = "prefabs/game/";
        if (gold) {
            PATH_NAME_BULLET += "FishGoldCoin";
        }
        else {
            PATH_NAME_BULLET += "FishSliveCoin";
        }
        
        CPDebug.Log(PATH_NAME_BULLET);
        GameObject tPrefab = (GameObject)Resources.Load(PATH_NAME_BULLET);
        Vector3 toPointNew = new Vector3(toPos.x - Configs.screenWidth_ / 2, toPos.y - Configs.screenHeight_ / 2, 0);
        toPointNew.z = 0;
        int j = gold ? 100 : 70;
        for (int i = 0; i < num/1000; i++) {
            GameObject newObj = GameObject.Instantiate(tPrefab);

            newObj.GetComponent<FlyCoin>().Setup(toPointNew, i,gold);
            newObj.transform.parent = gameObject.transform;
            newObj.transform.localScale = Vector3.one;
            Vector3 newPos = new Vector3(pos.x - Configs.screenWidth_ / 2+i*j, pos.y - Configs.screenHeight_ / 2, 0);
            newPos.z = 0;
            newObj.transform.localPosition = newPos;
            if (i > 8) {
                return;
            }
        }
    }

    public void playSeaWave() {
        string PATH_NAME_BULLET = "prefabs/game/SeaWave";
        CPDebug.Log(PATH_NAME_BULLET);
        GameObject newObj = (GameObject)GameObject.Instantiate(Resources.Load(PATH_NAME_BULLET));
        // With Reverse set, the wave travels to local x = 1200; otherwise it travels to -1200.
        newObj.GetComponent<SeaWave>().Play((Configs.Reverse ?1200:-1200) );
        newObj.transform.parent = gameObject.transform;
        newObj.transform.localScale = new Vector3(2, 2);
    }

    public void showPowerGlod(int playerIndex,int num) {
        G.Ins.playerMgr.GetPlayer(playerIndex).showPowerNum(num);
    }

    public void showBetCoin(int playerIndex, int num,int odds) {
        G.Ins.playerMgr.GetPlayer(playerIndex).addNewBetRewardNum(num, odds);
    }

    public void showFrozenEffect(Vector2 pos) {
		string PATH_NAME_BULLET = "prefabs/effect/Eff_Frozen";
        GameObject newObj = (GameObject)GameObject.Instantiate(Resources.Load(PATH_NAME_BULLET));
        newObj.transform.parent = gameObject.transform;
        newObj.transform.localScale = Vector3.one;
        Vector3 newPos = new Vector3(pos.x - Configs.screenWidth_ / 2, pos.y - Configs.screenHeight_ / 2, 0);
        newPos.z = 0;
        newObj.transform.localPosition = newPos;
    }
    /// <summary>
    /// localScale is not reset here, so after reparenting the prefab keeps its world scale instead
    /// of taking scale one.
    /// </summary>
    public void showCommonEffect(Vector2 pos,string fname) {
        string PATH_NAME_BULLET = "prefabs/effect/"+ fname;
        GameObject newObj = (GameObject)GameObject.Instantiate(Resources.Load(PATH_NAME_BULLET));
        newObj.transform.parent = gameObject.transform;
        Vector3 newPos = new Vector3(pos.x - Configs.screenWidth_ / 2, pos.y - Configs.screenHeight_ / 2, 0);
        newPos.z = 0;
        newObj.transform.localPosition = newPos;
    }
}
