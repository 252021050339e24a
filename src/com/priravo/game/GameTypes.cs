/*
 * Declares login menu states, interfaces for init/clear and for the WEB_ROOT, WEB_TJ and APP_PAGE
 * strings. Also declares event delegates carrying nothing, one or two ints, a short, or a network
 * message.
 */
namespace com.priravo.game {
	public enum GLoginMenuStat {
		NONE = 0,
		MENU = 1,
		REG = 2,
		LOGIN = 3,
		FAST_START = 4,
		HIDE_ALL = 5,
	}

	public interface IGameInit {
		void init();
		void clear();
	}

	public interface IGameURL {
		string WEB_ROOT { get; }
		string WEB_TJ { get; }
		string APP_PAGE { get; }
	}

	public delegate void OnEvent();

	public delegate void OnInt2Event(int v, int v2);

	public delegate void OnIntEvent(int v);

	public delegate void OnMsgEvent(com.priravo.net.AbstratMessage msg);

	public delegate void OnShortEvent(short v);
}
