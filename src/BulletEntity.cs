/*
 * Renders one bullet record. Each frame it copies the record's last position into local space,
 * alternates between two sprites and rotates toward target_dir. When the record reports a hit, it
 * asks the effect manager for a net at its position and destroys itself. Trigger contacts with
 * fish objects are passed to the game logic, filtered by any locked target.
 */
using UnityEngine;

public class BulletEntity : MonoBehaviour {
    BulletVo bvo;
    public Sprite f1, f2;
    bool fb;

    public void Setup(BulletVo vo) {
        bvo = vo;
    }

	void Start() {
        UpdataPos();
    }

  
    // Update is called once per frame
    void Update () {
        if (bvo == null)  return;
		if (bvo.stateType==GameData.BulletState.hit) {
		    int netType=3;
		    if (bvo.powerMode) netType = 4;

            G.Ins.effectMgr.addNewNet(netType, transform.localPosition, bvo.owner);

            this.bvo =null;
            Destroy(gameObject);
            return;
        }

        UpdataFrame();
        UpdataPos();

        float rotateZ = UnityEngine.Mathf.Atan2(bvo.target_dir.y, bvo.target_dir.x) * UnityEngine.Mathf.Rad2Deg;
        transform.localRotation = Quaternion.Euler(0, 0, rotateZ);
    }

    // flip frame
    void UpdataFrame() {
        SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
        fb = !fb;
        if (fb) {
            sp.sprite = f1;
        }
        else {
            sp.sprite = f2;
        }
        if (bvo.powerMode) {
            sp.color = Color.red;
        }
    }
    void UpdataPos() {
        // Record positions use a bottom-left origin. Subtracting half the screen size moves the
        // origin to the centre, so (960, 540) maps to (0, 0).
        Vector3 newPos = new Vector3(bvo.last_pos.x - Configs.screenWidth_ / 2, bvo.last_pos.y - Configs.screenHeight_ / 2, 0);
        newPos.z = 0;
        transform.localPosition = newPos;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
		int fid = other.gameObject.GetComponent<ActiveEntity>().getFishInsId();
		Debug.Log("trigger>>>>>>>>>>> " + other.name + " " + fid);
		// A positive lock_fishid limits hits to that one fish; zero or a negative value accepts
		// any fish.
		if( bvo.lock_fishid > 0 && bvo.lock_fishid != fid ){
			return ;
		}
		ManagerComponent<GLogic>.Instance.bulletHit (bvo, fid);
	}


	public static string getBulletIndexName(int index){
		switch (index){
		case 0 :
            return "5";
		case 1 :
            return "2";
        case 2:
            return "3";
        case 3:
            return "4";
        default :
            return "2";
		}
	}
}
