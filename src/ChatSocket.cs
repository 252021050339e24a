/*
 * Singleton client whose constructor builds its handler chain once, in this order: state
 * reporting, length-prefixed framing given 256 * 1024 = 262144, idle handling, short protocol
 * decoding, gate handling and finally ChatHandler.
 */
using com.priravo.net;
using com.priravo.net.message;
using com.priravo.net.handler;
using com.priravo.net.decoder;
using com.priravo.gate;
using com.priravo.gate.hanlder;
using com.priravo.gate.message;

public class ChatSocket: KSocketClient {
    public static readonly ChatSocket instance = new ChatSocket();
	public ChatSocket(){
		init();
	}

	private void init(){
		addLast(new ChatNetStatHandler());		//从事件分发到其他监听对象
		addLast(new LongLengthBytesDecoder(256 * 1024));	//解析包
		addLast(new IdleStatHandler(30, 10, 30));	//心跳
		addLast(new ShortProtocalDecoder());		//从字节对象中 转换到 消息体对象
		addLast(new com.priravo.gate.hanlder.GateHandler());//解析Gate短协议
		addLast(new ChatHandler());			      //逻辑处理
	}

}
