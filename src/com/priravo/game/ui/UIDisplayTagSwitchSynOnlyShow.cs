/*
 * Shows synObjs exactly when the base showTag reports success, so calls made before Start leave
 * them hidden.
 */
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UIDisplayTagSwitchSynOnlyShow : UIDisplayTagSwitch
    {
		[SerializeField]
		private GameObject[] synObjs;


		override public bool showTag (int tag)
		{

			bool ret = base.showTag (tag);
			if (synObjs != null) {
				for (int i = 0, len = synObjs.Length; i < len; i++) {
					synObjs[i].SetActive(ret);
				}
			}
			return ret;
		}
	}
}
