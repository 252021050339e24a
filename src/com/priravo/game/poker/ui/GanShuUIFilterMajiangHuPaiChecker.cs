/*
 * Hu-card checker UI for GanShu rules that filters hu types by the shared ConfigFilter31.
 * setFilter31 stores a new value only when it differs and tells the live instance to refresh.
 * getChecker keeps one MJFilterChecker wrapping a GSMajiangTypeChecker for the current filter,
 * limited to filterTypes. It rebuilds the checker when the filter has changed since the last
 * build. The static instance is set in onInit and cleared in onClear only if it still points to
 * this object.
 */
using com.priravo.game.majiang.gs;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;
using UnityEngine;

namespace com.priravo.game.poker.ui
{
	public class GanShuUIFilterMajiangHuPaiChecker : UIMajiangHuPaiChecker
	{
		private MJFilterChecker checkerFilter;
		private int lastFilter31;
		private static GanShuUIFilterMajiangHuPaiChecker instance;
		
		//允许出现的胡牌类型
		[SerializeField]
		private int[] filterTypes={1024,2048};

		//设置筛选条件
		public static void setFilter31(int f31){
			// An unchanged value triggers no refresh; a changed value also alters
			// GanShuMajiangSorter ordering, which reads the same field.
			if (GanShuMajiangConfig.ConfigFilter31 != f31) {
				GanShuMajiangConfig.ConfigFilter31=f31;
				if (instance != null) {
					instance.onChangeConfig31();
				}
			}
		}
		protected override void onInit ()
		{
			base.onInit ();
			instance=this;
		}
		protected override void onClear ()
		{
			base.onClear ();
			// Guards against clearing a newer instance that registered after this one.
			if (instance == this) {
				instance=null;
			}
		}
		
		public void onChangeConfig31(){
			updatePokers();			
		}



		protected override AbstractPokerTypeChecker getChecker ()
		{

			if (checkerFilter == null) {
				checkerFilter = new MJFilterChecker(
					new GSMajiangTypeChecker (GanShuMajiangConfig.ConfigFilter31),filterTypes);
				lastFilter31=GanShuMajiangConfig.ConfigFilter31;
			}
			// Compared on every call, so a filter set while no instance was live still takes
			// effect on the next lookup.
			if(lastFilter31!=GanShuMajiangConfig.ConfigFilter31){
				checkerFilter = new MJFilterChecker(
					new GSMajiangTypeChecker (GanShuMajiangConfig.ConfigFilter31),filterTypes);
				lastFilter31=GanShuMajiangConfig.ConfigFilter31;
			}
			return checkerFilter;
		}
	}
}
