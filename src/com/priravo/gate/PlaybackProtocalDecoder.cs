/*
 * Frames protocol messages for a channel pipeline. On write, it puts the message's protocol code
 * into the shared static AbstratMessage buffer and passes the message's serialized bytes to the
 * previous handler; a null message is passed through as null. On read, it takes a short length,
 * copies that many bytes into its own buffer, reads a short protocol code from them, and hands
 * both to decode0.
 */
using System;
using UnityEngine;
using com.priravo.net;

namespace com.priravo.gate
{
public class PlaybackProtocalDecoder : ChannelHandleContext
{
    /// <summary>
    /// Reused for every inbound frame and cleared at the start of each read, so its contents hold
    /// only until the next read.
    /// </summary>
    private ByteBufferV0 readBuf = ByteBufferV0.Allocate(8192);                             // 8kb read buf

    public PlaybackProtocalDecoder()
    {

    }

    /// <summary>
    /// 重载这个方法，可接受传入的协议对象
    /// </summary>
    /// <param name="data"></param>
    public override void write(ChannelHandleContext ctx, System.Object data)
    {
        // Casting null gives null and takes the else branch; a non-null object of another type
        // throws InvalidCastException here.
        AbstratMessage msg = (AbstratMessage)data;
        if (msg != null)
        {
            // 协议对象的写入缓存已经实例化并清除了，直接使用
            ByteBufferV0 byteBuffer = AbstratMessage.byteBuffer;
            byteBuffer.Clear();

            // 写入代码
            byteBuffer.WriteShort(msg.getProtocolCode());
            getPre().write(this, msg.write(byteBuffer));
        }
        else
        {
            getPre().write(this, null);
        }
    }

    public override void read(ChannelHandleContext ctx, ByteBufferV0 inBuff)
    {
        short protocalCodeLength = inBuff.ReadShort();
        readBuf.Clear();

        byte[] bb;
        // 此处性能堪忧，各种的new 和 数组拷贝
        bb = new byte[protocalCodeLength];
        inBuff.ReadBytes(bb, 0, bb.Length);
        readBuf.WriteBytes(bb);
        
        short protocalCode = readBuf.ReadShort();
        if (GLog.printNetCode)
        {
        	GLog.log("收到消息码：" + protocalCode);
        }
        // 进入消息解码器处理
        decode0(ctx, readBuf, protocalCode);
    }
}

}
