/*
 * Static filter setting read by GanShuMajiangSorter and GanShuUIFilterMajiangHuPaiChecker; it is 0
 * until set.
 */
using UnityEngine;

namespace com.priravo.game.majiang.gs
{
	public class GanShuMajiangConfig
	{
		//31筛选条件
		public static int ConfigFilter31;
	}
}
