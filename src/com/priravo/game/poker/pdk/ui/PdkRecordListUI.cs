using UnityEngine;
using com.priravo.uicomp;

namespace com.priravo.game.poker.pdk.ui
{
	/// <summary>
	/// 战绩列表
	/// </summary>
	public class PdkRecordListUI:List
	{

	}
}
