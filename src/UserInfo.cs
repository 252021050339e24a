/*
 * Displays one user's record from GameDataCenter.userDataCenter in whichever UI fields are
 * assigned, and redraws when the store reports a change for that same user. setUserID picks the
 * user and subscribes to the store's change event. onUserChange drops events for other ids.
 * updateShow reads the record fresh from the store on each call and writes it to the fields.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game;
using com.priravo.gate.message;

/// <summary>
/// Shows one user's cached info (GameDataCenter.userDataCenter) and redraws when it changes.
/// Every Text or Image field is optional.
/// </summary>
public class UserInfo : MonoBehaviour
{
	[SerializeField]
	protected Text nameTF;
	[SerializeField]
	protected Text idTxt;
	[SerializeField]
	protected Text money;
	[SerializeField]
	protected Text score;
	[SerializeField]
	protected Image head;
	/// <summary>The built-in heads, by MsgUserInfo.headIcon.</summary>
	[SerializeField]
	protected Sprite[] headSprites;
	[SerializeField]
	protected WWWImage wwwImage;

	protected int userID;

	/// <summary>
	/// 0 clears the display.
	/// </summary>
	public void setUserID (int id)
	{
		// Unsubscribing first means repeated calls never leave the handler attached twice, and an
		// id of 0 leaves it detached.
		GameDataCenter.userDataCenter.onDataChange -= onUserChange;
		userID = id;
		if (id != 0) {
			GameDataCenter.userDataCenter.onDataChange += onUserChange;
		}
		updateShow ();
	}

	void OnDestroy ()
	{
		// Without this the store would keep calling back into a destroyed component.
		GameDataCenter.userDataCenter.onDataChange -= onUserChange;
	}

	private void onUserChange (int id)
	{
		if (id == userID) {
			updateShow ();
		}
	}

	public Sprite GetHeadSpriteByIndex (int index)
	{
		if (headSprites == null || index < 0 || index >= headSprites.Length) {
			return null;
		}
		return headSprites [index];
	}

	protected virtual void updateShow ()
	{
		// With no user (id 0, or no cached record), the text fields are blanked. The head image
		// and web icon keep their last picture, because the method returns before reaching them.
		MsgUserInfo user = userID == 0 ? null : GameDataCenter.userDataCenter.getData (userID);
		if (nameTF != null) {
			// A nickname that is not null wins over name, even when it is an empty string.
			nameTF.text = user == null ? string.Empty : (user.nickname != null ? user.nickname : user.name);
		}
		if (idTxt != null) {
			idTxt.text = user == null ? string.Empty : user.userID.ToString ();
		}
		if (money != null) {
			money.text = user == null ? string.Empty : GameUnitConversion.getMoneyString (user.money);
		}
		if (score != null) {
			score.text = user == null ? string.Empty : user.score.ToString ();
		}
		if (user == null) {
			return;
		}
		// A headIcon index outside headSprites leaves the current sprite unchanged.
		if (head != null && GetHeadSpriteByIndex (user.headIcon) != null) {
			head.sprite = GetHeadSpriteByIndex (user.headIcon);
		}
		// A literal "null" string is treated the same as a missing URL, so no load is started.
		if (wwwImage != null && !string.IsNullOrEmpty (user.iconURL) && user.iconURL != "null") {
			wwwImage.load (user.iconURL);
		}
	}
}
