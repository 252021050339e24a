/*
 * A lazily created singleton virtual socket whose handler chain is built once in the constructor;
 * getInstance takes no lock. Handlers are appended with addLast in the order listed.
 */
using UnityEngine;
using com.priravo.gate;
using com.priravo.gate.hanlder;
using com.priravo.game.poker;
using com.priravo.net;
using com.priravo.game.message;

namespace com.priravo.playback {
    public class PlaybackVitrulSocket : VitrulSocket
    {
        private static PlaybackVitrulSocket instance = null;

        public static PlaybackVitrulSocket getInstance()
        {
            if (instance == null)
            {
                instance = new PlaybackVitrulSocket();
            }
            return instance;
        }

        public PlaybackVitrulSocket() : base()
        {
            init();
        }

        /// <summary>
        /// PlaybackProtocalDecoder goes first because it reads the length prefix and protocol code,
        /// then calls decode0 with the remaining buffer.
        /// </summary>
        private void init()
        {
            /* -------读取并解析协议-------*/
            // 解析出协议码
            addLast(new PlaybackProtocalDecoder());
            addLast(new GateDecoder());

            addLast(new GateHandler());
            addLast(new PokerHandler());

            addLast(new PokerDdzHandler());
            addLast(new PlaybackHandler());
        }
    }
}
