/*
 * DDZ rule parser storing its settings in a flat int array: rule type, dizhu, minimum money, max
 * bei shu, then three flags as 1 or 0.
 */
using com.priravo.pdp;
namespace com.priravo.game.poker.ddz
{
	public class DDZRule : AbstractGameRuleParser
	{
		
		public DDZRule(){}
		
		/// <summary>
		/// Defaults: max bei shu −1, qiang di zhu off, jia bei and fan jia bei on.
		/// </summary>
		public DDZRule (int dizhu, int minMoney) : this(dizhu, minMoney, -1, false,  true, true){}
		
		public DDZRule (int dizhu, int minMoney, int maxBeiShu, bool qiangDiZhuMode, bool jiaBei, bool fanJiaBei)
		{
			setData(new int[]{ConstRuleType.DDZ, dizhu, minMoney,maxBeiShu, qiangDiZhuMode? 1 : 0, jiaBei? 1 : 0, fanJiaBei? 1 : 0});
		}
		
		public override int getDiZhu ()
		{
			return rawData[1];
		}
		
		public override int getMinMoney ()
		{
			return rawData[2];
		}
		
		public int getMazBeiShu ()
		{
			return rawData[3];
		}
		
		public bool getCanQiangDiZhu(){
			return rawData[4] == 1;
		}

		public override string getInfo ()
		{
			return "底注：" + getDiZhu();
		}

		public override AbstractProtocalDataParser newInstance ()
		{
			return new DDZRule();
		}
	}
}
