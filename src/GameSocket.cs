/*
 * Builds the single network client the game sends and receives through. Creating the instance runs
 * init, which appends handlers with addLast in a fixed order: statistics, length framing, idle
 * detection, protocol-code decoding, the gate decoder and handler, the per-game handlers, and
 * finally the admin decoder. LengthBytesDecoder sits ahead of ShortProtocalDecoder and
 * GateDecoder, which matches GateDecoder receiving a code that has already been extracted.
 */
using com.priravo.gate;
using com.priravo.gate.hanlder;
using com.priravo.gate.message;
using com.priravo.gate.user.message;
using com.priravo.net;
using com.priravo.net.decoder;
using com.priravo.net.handler;
using com.priravo.net.message;
using com.priravo.game;
using com.priravo.game.message;
using com.priravo.game.fisher.handler;
using com.priravo.game.poker;
using com.priravo.game.reward;
using com.priravo.game.roulette.hanlder;
using com.priravo.game.stat;
using com.priravo.room.message;
using com.priravo.top;
using com.priravo.admin.handler;
using com.priravo.vote;
using com.priravo.spread;
using com.priravo.@record;
using com.priravo.playback;

public class GameSocket : KSocketClient
{
	public GameSocket()
		: base()
	{
		init();
	}

	/// <summary>
	/// This static field initializer runs the constructor, and so init, once when the class is
	/// first used. RemoteTimer sends through this instance.
	/// </summary>
	public static readonly GameSocket instance = new GameSocket();
	void init()
	{
        addLast(new NetStatHandler());
		addLast(new LengthBytesDecoder());
        // Produces the IdleStatEvent that GateHandler turns into a ping or a disconnect.
        addLast(new IdleStatHandler(30,5,30));

        addLast(new ShortProtocalDecoder());
		addLast(new GateDecoder());
        addLast(new GateHandler());

        addLast(new PokerHandler());
		addLast (new PokerDdzHandler ());

        addLast(new FisherHandler());

        addLast(new RouletteHandler());

        addLast(new AdminDecoder());
	}
}
