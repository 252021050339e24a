/*
 * Reads a user ID and an amount from two input fields and checks that neither is empty. It then
 * asks for confirmation and, on approval, sends MsgAdminTransferAccounts over GameSocket.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.admin.message;

public class TransferAccount : MonoBehaviour {

	[SerializeField]
	private InputField userIDText;
	[SerializeField]
	private InputField numText;
	[SerializeField]
	private GoodsName goodIndex;

	public void sub(int goodsType) {
		string idStr = userIDText.text.Trim();
		if (idStr.Equals(string.Empty)) {
			Alert.alert("请输入玩家ID号");
			return;
		}
		string numStr = numText.text.Trim();
		if (numStr.Equals(string.Empty)) {
			Alert.alert("请输入数额！");
			return;
		}
		int uid = int.Parse(idStr);
		float num = float.Parse(numStr);

		// Type 0 is money and is scaled by moneyScale before the positive check and the send.
		// Other types use the amount as entered and take their display name from roomCard, indexed
		// by goodIndex.
		if (goodsType == 0) {
			num = num * GameUnitConversion.moneyScale;
		}
		string name = 0 == goodsType ? GameUnitConversion.moneyName : GameUnitConversion.roomCard[(int)goodIndex];
		if (num > 0) {
			// The confirmation shows numStr as typed, not the scaled value; the send casts num to
			// int, which drops any fraction.
			Alert.alert("确定转赠给用户：" + idStr + " " + name + ":" + numStr, (int code) => {
				
				if (code == Alert.YES) {
					MsgAdminTransferAccounts msg = new MsgAdminTransferAccounts(uid, goodsType, (int)num);
					GameSocket.instance.send(msg);
				}
			});
		} else {
			Alert.alert("请输入正确数额！");
		}
	}
}
