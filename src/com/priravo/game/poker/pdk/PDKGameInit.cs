/*
 * On init, makes the PDK game data the current one, creating it on first use.
 */
namespace com.priravo.game.poker.pdk {
		public class PDKGameInit : IGameInit {
		public void init() {
			PDKGameData.instance.init();
		}

		public void clear() {
		}
	}
}
