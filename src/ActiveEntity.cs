/*
 * Drives the on-screen object for one fish record. Setup stores the record and a completion
 * callback and, for bonus records, attaches a bonus overlay prefab as a child. Update polls the
 * record each frame. Once the record's state becomes dead, Update disables collision, drops the
 * record so this runs only once, and fires the die trigger. DieAnimEnd then destroys the object
 * and runs the callback.
 */
using UnityEngine;


public class ActiveEntity : MonoBehaviour {
    ActiveVO avo;
    Callback cb;



    // Use this for initialization
    public void Setup(ActiveVO vo, Callback _cb) {
        cb = _cb;
        avo = vo;
        // A bonus_id outside the BONUS_ALL to BONUS_BOSS range, or a hidden bonus effect, leaves
        // the entity with no overlay child.
        if (avo.bonus_id >= ActiveVO.BONUS_ALL && avo.bonus_id<=ActiveVO.BONUS_BOSS && avo.bonus_add!=GameCfg.EFF_HIDE) {
			string PATH_NAME_BULLET = "prefabs/fish/bonus/bonus_" + getBonusAnimName(avo.bonus_id); 

			GameObject tPrefab = (GameObject)Resources.Load(PATH_NAME_BULLET);
			GameObject newObj = GameObject.Instantiate(tPrefab);
            newObj.gameObject.transform.parent = gameObject.transform;
            newObj.gameObject.transform.localScale = Vector3.one;
        }
    }

	public int getFishInsId(){
		return avo.index_id;
	}

	// Update is called once per frame
	void Update () {
        if (avo==null)  return;
        if (avo.stateType == GameData.ActiveState.dead) {
            gameObject.GetComponent<Collider2D>().enabled = false;
            this.avo = null;
            gameObject.GetComponent<Animator> ().SetTrigger ("die");
            return;
        }
	}

    void DieAnimEnd() {
        Destroy(gameObject);
        cb.Invoke();
    }

    /// <summary>
    /// Maps bonus ids to prefab suffixes: 30000 and 40000 share suffix 3, and any unlisted id falls
    /// back to 1.
    /// </summary>
    string getBonusAnimName(int bonus) {
        switch (bonus) {
            case 10000:
                return "1";
            case 20000:
                return "2";
            case 30000:
            case 40000:
                return "3";
            case 50000:
                return "4";
            default:
                return "1";
        }
    }
}
