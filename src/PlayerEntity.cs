/*
 * Presents one seat's cannon, score, lock line and reward stacks from its PlayerVo. Setup binds
 * the VO and shows the seat, and CheckOut unbinds and hides it; Update only runs while playing.
 * Each frame it aims the cannon along shot_dir and draws a line from the seat to any locked fish,
 * placing the lock icon on that fish. It also ends power mode after 10000 game milliseconds. shot,
 * showPowerNum and addNewBetRewardNum forward to animators, sound and child objects.
 */
using UnityEngine;

public class PlayerEntity : MonoBehaviour
{
	public bool playing = false;
	public GameObject cannon;
	public Animator cannonFire;
	public SpriteRenderer cannonSp;
	public Animator shotFire;
	public PlayerVo pvo;
	public PlayerCoinNumber betNum;
	public bool Reverse;
	public PowerScoresNumber powerNum;
	public DrawLine line;
	public PlayerBetCoin rewardBet;
	public GameObject lockIcon;
	/// <summary>
	/// Rotation offset added to the shot angle: -90, or 90 for a seat with Reverse set.
	/// </summary>
	private float addR = -90;
	void Start ()
	{
		this.gameObject.SetActive (false);
		powerNum.gameObject.SetActive (false);
		// The lock icon is moved two levels up, so its local position is set relative to that
		// ancestor rather than to this seat.
		lockIcon.gameObject.transform.parent = this.transform.parent.parent;
		lockIcon.gameObject.SetActive (false);
	}
	public void Setup (PlayerVo _pvo)
	{
		this.pvo = _pvo;
		playing = true;
		if (Reverse) {
			addR = 90;
		}
		this.gameObject.SetActive (true);
		if (Configs.Reverse) {
			this.betNum.gameObject.transform.localRotation = Quaternion.Euler (0, 0, 0);
		}
		this.updataBets ();
	}
	public void CheckOut ()
	{
		this.pvo = null;
		playing = false;
		this.gameObject.SetActive (false);
	}
	void Update ()
	{
		if (!playing) {
			return;
		}
		// Atan2 gives the direction in degrees; for example, shot_dir (0,1) is 90, so a normal
		// seat's cannon gets 0.
		float angle = Mathf.Atan2 (pvo.shot_dir.y, pvo.shot_dir.x) * 180 / Mathf.PI;
		this.cannon.gameObject.transform.localRotation = Quaternion.Euler (0, 0, angle + addR);

		//lock angle
		if (pvo.lockFishId > 0) {
			// The lock is dropped once lastLockTime is more than 0.5 seconds old.
			if ((Time.time - pvo.lastLockTime) > 0.5f) {
				pvo.lockFishId = -1;
			}
			Vector3 viewStart;
			if (Configs.Reverse) {
				// Stage coordinates are divided by the screen size into viewport fractions,
				// mirrored first when reversed; for example, x 320 of 1280 gives 0.25, or 0.75
				// when reversed.
				viewStart = new Vector3 (((Configs.screenWidth_ - pvo.start_pos.x) / Configs.screenWidth_), 
				                         (Configs.screenHeight_ - pvo.start_pos.y) / Configs.screenHeight_, 0);
			
			} else {
				viewStart = new Vector3 ((pvo.start_pos.x) / Configs.screenWidth_, 
				                         (pvo.start_pos.y) / Configs.screenHeight_, 0);
			}

			Vector3 startP = Camera.main.ViewportToScreenPoint (viewStart);

			ActiveLogic al = ManagerComponent<GLogic>.Instance.GetActive (pvo.lockFishId);
			if (al != null) {
				ActiveVO avo = al.vo;
				line.gameObject.SetActive (true);
				Vector3 viewEnd;
				if (Configs.Reverse) {
					viewEnd = new Vector3 (((Configs.screenWidth_ - avo.last_pos.x) / Configs.screenWidth_), 
					                       (Configs.screenHeight_ - avo.last_pos.y) / Configs.screenHeight_, 0);
				
				} else {    
					viewEnd = new Vector3 ((avo.last_pos.x) / Configs.screenWidth_, 
					                       (avo.last_pos.y) / Configs.screenHeight_, 0);
				}
				Vector3 endP = Camera.main.ViewportToScreenPoint (viewEnd);
				line.createLine (startP, endP);
				// Uses the same centring formula as FishEntity's position, so the icon tracks the
				// fish group's coordinates.
				Vector3 viewIcon = new Vector3 ((avo.last_pos.x - Configs.screenWidth_ / 2), 
				                                (avo.last_pos.y - Configs.screenHeight_ / 2), 0);
				lockIcon.gameObject.transform.localPosition = viewIcon;
				lockIcon.gameObject.SetActive (true);
			} else { 
				pvo.lockFishId = -1;
			}
		} else {
			line.clear ();
			lockIcon.gameObject.SetActive (false);
		}

		if (pvo.powerMode) {
			this.cannonSp.color = Color.red;
			// Power mode lasts 10000 game milliseconds from powerStartTime, and the cannon is
			// tinted red until then.
			if ((ServiceLocator<ClockTimer>.Instance.GameMillisecond - pvo.powerStartTime) > 10000) {
				pvo.powerMode = false;
				this.cannonSp.color = Color.white;
			}
		}

	}
	public void updataBets ()
	{
		
		betNum.setup (pvo.score);
	}
	public void shot ()
	{
		shotFire.SetTrigger ("shot");
		cannonFire.SetTrigger ("shot");
		if (pvo.powerMode) {
			G.Ins.gameSound.playPowerShot ();
		} else {
			G.Ins.gameSound.playShot ();
		}
	}

	public void showPowerNum (int num)
	{
		powerNum.gameObject.SetActive (true);
		powerNum.Setup (num);
		G.Ins.gameSound.playBingo ();
	}
	public void addNewBetRewardNum (int num, int odds)
	{
		rewardBet.addNew (num, odds, Reverse);
	}

}
