/*
 * Fills one room entry in a room list with the name, player count, two rule values and info for a
 * room. Data comes either directly as a MsgRoomInfo through setData or by id through setRoomID,
 * which looks the room up in the shared room store. The item listens to that store and redraws
 * itself when its room id changes. Tapping calls toRoom to enter the room.
 */
using UnityEngine;
using com.priravo.pdp;
using UnityEngine.UI;
using com.priravo.room.message;
using com.priravo.uicomp;

namespace com.priravo.game.ddz.ui {
	/// <summary>
	/// Ui game room item.
	/// </summary>
	public class UIGameRoomItem : AbstractListItem{
		[SerializeField]
		private Text title;
		[SerializeField]
		private Text onlineNum;
		[SerializeField]
		private Text diZhu;
		[SerializeField]
		private Text zhunRu;

		[SerializeField]
		private Text info;
		[SerializeField]
		private bool showZeroPlayNum;

		/// <summary>
		/// Zero means no room is assigned, and toRoom then does nothing.
		/// </summary>
		private int roomID;
		// 人
		[SerializeField]
		private string ren = string.Empty;

		void Start(){
			GameDataCenter.roomDataCenter.onDataChange += onRoomDataChange;
		}
		void OnDestroy(){
			GameDataCenter.roomDataCenter.onDataChange -= onRoomDataChange;
		}

		/// <summary>
		/// The store fires for every room, so only events for this item's own room cause a redraw.
		/// </summary>
		private void onRoomDataChange(int roomID){
			if (this.roomID == roomID) {
				updateInfo();
			}
		}

		public override void setData (object data) {
			if (data is MsgRoomInfo) {
				updateInfo((MsgRoomInfo)data);
			}
		}

		public void setRoomID(int roomID){
			this.roomID = roomID;
			updateInfo ();
		}

		/// <summary>
		/// Updates the info.
		/// </summary>
		private void updateInfo(){
			MsgRoomInfo room = GameDataCenter.roomDataCenter.getData (roomID);
			updateInfo (room);
		}
		/// <summary>
		/// A null room leaves every label unchanged; a non-null room also replaces the stored
		/// roomID, so setData binds the item to that room.
		/// </summary>
		private void updateInfo(MsgRoomInfo room){
			if (room != null) {
				roomID = room.roomID;
				if (title != null) {
					title.text = room.name;
				}
				if (info != null) {
					info.text = room.info;
				}
				if (onlineNum != null) {
					// A count of 0 shows an empty label unless showZeroPlayNum is set; for
					// example, 12 with ren set to a suffix shows 12 followed by that suffix.
					if (room.playerNum > 0 || showZeroPlayNum) {
						onlineNum.text = room.playerNum + ren;
					} else {
						onlineNum.text = string.Empty;
					}
				}
	
				if (room.rule != null) {
					GameRoomRuleData rule = new GameRoomRuleData ();
					rule.setData (room.rule);
					if (rule != null) {

						if (diZhu != null) {
							// The value under rule tag 2 fills diZhu after passing through the
							// money-name conversion.
							diZhu.text = GameUnitConversion.getMoneyNameString(rule.getValueByTag (2));
						}
	
						if (zhunRu != null) {
							int zhunRuI = rule.getValueByTag (1);
							// When rule tag 1 holds 0, zhunRu shows the room's info text instead
							// of a converted amount.
							if (zhunRuI == 0) {
								zhunRu.text = room.info;
							} else {
								zhunRu.text = GameUnitConversion.getMoneyNameString(zhunRuI);
							}
						}
					}
				}
			}
		}

		public void toRoom(){
			if (roomID != 0) {
				com.priravo.game.GameControler.instance.toRoom(roomID);
			}
		}
	}
}
