/*
 * PDK variant of GamePokerData, created lazily as one instance. It registers itself as the current
 * game data when constructed and again on each init call. It keeps the last play that had cards as
 * the one to beat, so plays with no cards leave it unchanged.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker.pdk {
	public class PDKGameData : GamePokerData {
		private static PDKGameData _instance;

		public PDKGameData()
			: base(3) {
			setCurrent(this);
		}

		public static PDKGameData instance {
			get {

				if (_instance == null) {
					_instance = new PDKGameData();
				}

				return _instance;
			}
		}

		public void init() {
			setCurrent(this);
		}

		public override void setChuPaiData(MsgPokerChuPai msg) {
			base.setChuPaiData(msg);
		}

		protected override void checkSetBigPoker(MsgPokerChuPai msg) {
			if (msg != null && msg.getPokers() != null && msg.getPokers().Length > 0) {
				bigPokerData = msg;
			}
		}

		int tempStat;

		public override bool hasXPoker() {
			return null != DDZSorter.xPoker;
		}
	}
}
