/*
 * Encodes PDK room rules as an int array. The first entry is the game ID, followed by dizhu, the
 * minimum entry money, maxBeiShu and three flags stored as 1 or 0.
 */
using com.priravo.pdp;

namespace com.priravo.game.poker.pdk {
	public class PDKRule : AbstractGameRuleParser {

		public PDKRule() {
		}

		/// <summary>
		/// Defaults are maxBeiShu -1 with qiangDiZhuMode off, and jiaBei and fanJiaBei on.
		/// </summary>
		public PDKRule(int dizhu, int minMoney)
			: this(dizhu, minMoney, -1, false, true, true) {
		}

		public PDKRule(int dizhu, int minMoney, int maxBeiShu, bool qiangDiZhuMode, bool jiaBei, bool fanJiaBei) {
			setData(new int[] {
				1000,//GameID
				dizhu,//底注 0
				minMoney,//最低入场价 1
				maxBeiShu, 					//2
				qiangDiZhuMode ? 1 : 0,		//3
				jiaBei ? 1 : 0,				//4
				fanJiaBei ? 1 : 0			//5
			});
		}

		/// <summary>
		/// The getters read positions 1 to 4, which hold dizhu, minMoney, maxBeiShu and the
		/// qiangDiZhuMode flag in the array passed to setData.
		/// </summary>
		public override int getDiZhu() {
			return rawData[1];
		}

		public override int getMinMoney() {
			return rawData[2];
		}

		public int getMazBeiShu() {
			return rawData[3];
		}

		public bool getCanQiangDiZhu() {
			return rawData[4] == 1;
		}
		public override string getInfo() {
			return "底注：" + getDiZhu();
		}

		public override AbstractProtocalDataParser newInstance() {
			return new PDKRule();
		}
	}
}
