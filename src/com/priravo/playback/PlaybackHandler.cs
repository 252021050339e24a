/*
 * Decodes playback messages by protocol code: start, end and current time points and pause values
 * are read from the buffer into PlaybackDataCenter, and the into-room message calls
 * GameDataCenter.userIntoRoom. Every code except current time point and pause then reaches
 * onDecode, including codes the switch does not match.
 */
namespace com.priravo.playback
{
    /// <summary>
    /// 回访直播状态消息解析(全局)
	/// 消息代码
    /// </summary>
    public class PlaybackHandler : com.priravo.net.ChannelHandleContext
    {
        public PlaybackHandler()
        {
        }

        public override void decode(com.priravo.net.ChannelHandleContext ctx, ByteBufferV0 inBuff, short code)
        {
            switch (code)
            {
                // Reads nothing from the buffer and only reaches onDecode.
                case GameProtocolCode.PLAYBACK_START://回放状态回复
                    break;
                case GameProtocolCode.PLAYBACK_START_TIME_POINT://起点
                    {
                        com.priravo.net.MsgOneLong msg = new com.priravo.net.MsgOneLong(code);
                        msg.read(inBuff);

                        PlaybackDataCenter.getInstance().setStartTimePoint(msg.getValue());
                    }
                    break;
                case GameProtocolCode.PLAYBACK_END_TIME_POINT:
                    {
                        com.priravo.net.MsgOneLong msg = new com.priravo.net.MsgOneLong(code);
                        msg.read(inBuff);

                        PlaybackDataCenter.getInstance().setEndTimePoint(msg.getValue());
                    }
                    break;
                case GameProtocolCode.PLAYBACK_TIME_POINT:
                    {
                        com.priravo.net.MsgOneInt msg = new com.priravo.net.MsgOneInt(code);
                        msg.read(inBuff);

                        PlaybackDataCenter.getInstance().setTimePoint(msg.getValue());
                    }
                    // Returns early: setTimePoint already passes the value to the handler, so
                    // onDecode is skipped.
                    return;
                case GameProtocolCode.PLAYBACK_INTO_ROOM://回访请求状态
                    {
                        com.priravo.net.MsgOneInt msgui = new com.priravo.net.MsgOneInt(code);
                        msgui.read(inBuff);

                        // The received int is passed with the local user's ID.
                        GameDataCenter.userIntoRoom(msgui.getValue(), GameDataCenter.getUserID());
                    }
                    break;
                case GameProtocolCode.PLAYBACK_PAUSE:
                    {
                        com.priravo.net.MsgOneInt msg = new com.priravo.net.MsgOneInt(code);
                        msg.read(inBuff);

                        PlaybackDataCenter.getInstance().setPause(msg.getValue());
                    }
                    // Also skips onDecode; listeners get the value through onPauseEvent when it
                    // changes.
                    return;
            }

            PlaybackDataCenter.getInstance().onDecode(code);
        }
    }
}
