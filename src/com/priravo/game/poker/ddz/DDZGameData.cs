/*
 * Lazily created singleton holding the jiao fen UI state; setting a different value raises
 * onJiaoFenUIStats, and an unchanged value raises nothing.
 */
namespace com.priravo.game.poker.ddz
{
	public class DDZGameData
	{
		private static DDZGameData _instance;
		
		int ddzJiaoFenUIStats;
		
		public DDZGameData (){}
		
		public static DDZGameData instance{
			get{
				if(_instance == null){
					_instance = new DDZGameData();
				}
				return _instance;
			}
		}
		
		public int getJiaoFenUIStats (){
			return ddzJiaoFenUIStats;
		}
		
		public void setJiaoFenUIStats(int v){
			if(ddzJiaoFenUIStats != v){
				ddzJiaoFenUIStats = v;
				if(onJiaoFenUIStats != null){onJiaoFenUIStats();}
			}
		}
		
		public OnEvent onJiaoFenUIStats;
	}
}
