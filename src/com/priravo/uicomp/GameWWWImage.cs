/*
 * Loads a network image, prefixing its URL with GameConfig.WEB_ROOT when useWebRoot is set.
 */
using UnityEngine;

using UnityEngine.UI;
using com.priravo.game;

namespace com.priravo.uicomp
{
	/// <summary>
	/// 1.负责加载任何网络图片
	/// </summary>
	public class GameWWWImage:WWWImage
	{
		[SerializeField]
		private bool useWebRoot;
		protected override string getImageUrl ()
		{
			if (useWebRoot) {
				return GameConfig.WEB_ROOT + base.getImageUrl ();
			} else {
				return base.getImageUrl ();
			}
		}
	}
}
