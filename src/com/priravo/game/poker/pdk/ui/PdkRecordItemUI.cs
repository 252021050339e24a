/*
 * List item whose serialized references hold alternate background sprites, the image that shows
 * them, room, round and date texts, and per-user score views.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.uicomp;

namespace com.priravo.game.poker.pdk.ui
{
	public class PdkRecordItemUI:AbstractListItem
	{
		//底色切换用
		[SerializeField]
		private Sprite[] bgList;
		
		[SerializeField]
		private Image bgImg;

		[SerializeField]
		private Text roomNum;
		[SerializeField]
		private Text roundNum;
		[SerializeField]
		private Text dateTxt;
		
		[SerializeField]
		private PdkUserScoreInfoUI[] users;
		
		public override void setData(object data)
		{
			
		}
	}
}
