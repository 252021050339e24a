/*
 * Builds and drives the on-screen body of one fish group described by an ActiveVO. Setup spawns
 * one or more fish_<id> prefabs as children, stacks extra copies vertically and resizes their 2D
 * colliders by bonus kind. Every child gets DieAnimEnd as its callback, which destroys the whole
 * group. Each frame Update moves the group to the VO's last_pos, centred on the screen, and turns
 * it toward its direction of travel. It removes the group once the state is leave or, for VOs
 * without autoRemove, once the SeaWave line comes within 150 units.
 */
using com.priravo.game.fisher.message;
using UnityEngine;

public class FishEntity : MonoBehaviour
{
	private ActiveVO avo;
	private Callback cb;
	private Vector2 lastPos = Vector2.zero;
	/// <summary>
	/// Vertical spacing unit for stacked copies: double puts them at -100 and +100, triple at -150,
	/// 0 and +150, quadro at -210, -70, +70 and +210.
	/// </summary>
	private static readonly float FishGap = 100;
	private static readonly Vector2 vector180 = new Vector2(180, 180);
	private static readonly Vector2 vector126 = new Vector2(126, 126);
	public void Setup (ActiveVO vo)
	{
		this.avo = vo;
		
		// A VO with the hide effect shows prefab fish_1000 instead of its base_id and gets no
		// stacking or collider changes.
		if (avo.bonus_add == GameCfg.EFF_HIDE) {
			createActive (1000);
		} else {
			ActiveEntity ae = createActive (avo.base_id);

			if (avo.bonus_id == ActiveVO.BONUS_ALL) {
				ae.gameObject.GetComponent<BoxCollider2D> ().size = vector180;
			} else if (avo.bonus_id == ActiveVO.BONUS_DOUBLE) {
				// The second copy of a double uses base_id_2, so the pair can show two different
				// fish.
				ActiveEntity ae2 = createActive (avo.base_id_2);
				ae2.Setup (avo, new Callback (DieAnimEnd));
				ae.gameObject.transform.localPosition = new Vector3 (0, -FishGap, 0);
				ae2.gameObject.transform.localPosition = new Vector3 (0, FishGap, 0);
				ae2.gameObject.GetComponent<BoxCollider2D> ().size = vector180;
				ae.gameObject.GetComponent<BoxCollider2D> ().size = vector180;
			} else if (avo.bonus_id == ActiveVO.BONUS_TRIPLE) {
				ActiveEntity ae2 = createActive (avo.base_id);
				ae2.Setup (avo, new Callback (DieAnimEnd));
				ActiveEntity ae3 = createActive (avo.base_id);
				ae3.Setup (avo, new Callback (DieAnimEnd));
				ae3.gameObject.transform.localPosition = new Vector3 (0, -FishGap * 1.5f, 0);
				ae2.gameObject.transform.localPosition = new Vector3 (0, FishGap * 1.5f, 0);
				ae.gameObject.GetComponent<BoxCollider2D> ().size = vector126;
				ae2.gameObject.GetComponent<BoxCollider2D> ().size = vector126;
				ae3.gameObject.GetComponent<BoxCollider2D> ().size = vector126;
			} else if (avo.bonus_id == ActiveVO.BONUS_QUADRO) {
				ActiveEntity ae2 = createActive (avo.base_id);
				ae2.Setup (avo, new Callback (DieAnimEnd));
				ActiveEntity ae3 = createActive (avo.base_id);
				ae3.Setup (avo, new Callback (DieAnimEnd));
				ActiveEntity ae4 = createActive (avo.base_id);
				ae4.Setup (avo, new Callback (DieAnimEnd));
				
				ae.gameObject.transform.localPosition = new Vector3 (0, -FishGap * 2.1f, 0);
				ae2.gameObject.transform.localPosition = new Vector3 (0, -FishGap * 0.7f, 0);
				ae3.gameObject.transform.localPosition = new Vector3 (0, FishGap * 0.7f, 0);
				ae4.gameObject.transform.localPosition = new Vector3 (0, FishGap * 2.1f, 0);
				ae.gameObject.GetComponent<BoxCollider2D> ().size = vector126;
				ae2.gameObject.GetComponent<BoxCollider2D> ().size = vector126;
				ae3.gameObject.GetComponent<BoxCollider2D> ().size = vector126;
				ae4.gameObject.GetComponent<BoxCollider2D> ().size = vector126;
			}
		}
	}
	/// <summary>
	/// Loads prefabs/fish/fish_&lt;id&gt; from Resources (id 12 gives prefabs/fish/fish_12),
	/// parents it under this group at unit scale and sets it up with the shared VO and the
	/// group-destroying callback.
	/// </summary>
	private ActiveEntity createActive (int fishBaseId)
	{

		string src = "prefabs/fish/fish_" + fishBaseId.ToString ();
		GameObject prefab = (GameObject)Resources.Load (src);
		GameObject gameObject = GameObject.Instantiate (prefab);
		ActiveEntity ae = gameObject.GetComponent<ActiveEntity> ();
		ae.gameObject.transform.parent = this.transform;
		ae.gameObject.transform.localScale = Vector3.one;
		ae.Setup (avo, new Callback (DieAnimEnd));
		return ae;
	}
	void Start ()
	{
		this.UpdataPos ();
	}
	void Update ()
	{
		// avo is null after remove, so nothing reads the VO while the destroy is pending.
		if (this.avo == null) {
			return;
		}
		if (!avo.autoRemove) {
			// Without autoRemove, the group leaves when the wave line's x is within 150 units of
			// its local x; for example, a line at 400 and a fish at 300 are 100 apart.
			if (Mathf.Abs (SeaWave.lineX - transform.localPosition.x) < 150) {
				avo.stateType = GameData.ActiveState.leave;
				remove ();
				return;
			}
		}
		if (this.avo.stateType == GameData.ActiveState.leave) {
			remove ();
			return;
		}
		this.UpdataPos ();
		// Rotation only changes after at least 0.5 units of movement since the last recorded
		// point, which keeps small jitter from spinning the fish; lastPos then moves to the new
		// point.
		Vector2 dir = avo.last_pos - lastPos;
		if (dir.magnitude >= 0.5f) {
			dir.Normalize ();
			float angle = Mathf.Atan2 (dir.y, dir.x) * 180 / Mathf.PI;
			transform.localRotation = Quaternion.Euler (0, 0, angle);
			lastPos.x = avo.last_pos.x;
			lastPos.y = avo.last_pos.y;
		}
	}
	private void UpdataPos ()
	{
		// last_pos counts from the bottom-left corner; subtracting half the screen size centres
		// it, so with a 1280x720 config (640,360) becomes (0,0).
		Vector3 startPos = new Vector3 ((avo.last_pos.x - Configs.screenWidth_ / 2), (avo.last_pos.y - Configs.screenHeight_ / 2), 0);
		
		startPos.z = 0;
		this.transform.localPosition = startPos;
	}
	private void DieAnimEnd ()
	{
		Destroy (gameObject);
	}
	private void remove ()
	{
		this.avo = null;
		Destroy (gameObject);
	}
}
