namespace com.priravo.game.poker.pdk {
		/// <summary>
		/// This game needs no setup or teardown here.
		/// </summary>
		public class PDKGameInit : IGameInit {
		public void init() {
		}

		public void clear() {
		}
	}
}
