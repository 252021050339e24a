/*
 * Sends MsgTest messages with an increasing index. sendTestMsg sends one, and when its argument is
 * true, Update sends another every frame until sendTestMsg is called with false.
 */
using com.priravo.net;
using com.priravo.net.message;
using UnityEngine;
namespace com.priravo.game.poker.utils
{
    public class TestSocket: MonoBehaviour
    {
        private int index;
        private bool replay = false;
        void Start()
        {

        }
        void Update()
        {
            if (replay)
            {
                index++;
                GameSocket.instance.send(new MsgTest(GameDataCenter.getUserID(), index));
            }
        }

            public void sendTestMsg(bool replay)
        {
            index++;
            GameSocket.instance.send(new MsgTest(GameDataCenter.getUserID(), index));
            this.replay = replay;
        }
    }
}
