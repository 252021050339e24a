/*
 * Sends a message with no body under a given code, either at once or, through alertEmptyMsg, only
 * after the player answers YES to an alert showing alertInfo; any other answer sends nothing.
 */
using UnityEngine;
using com.priravo.net;

namespace com.priravo.game.ui
{
	public class UIEmptyMsg : MonoBehaviour
    {

        public string alertInfo;


        public void emptyMsg (int msgCode)
		{
            GameSocket.instance.send(new EmptyMessage((short)msgCode));
		}

        public void alertEmptyMsg(int msgCode)
        {
            Alert.alert(alertInfo, delegate(int code)
            {
                if (Alert.YES == code)
                {
                    GameSocket.instance.send(new EmptyMessage((short)msgCode));
                }
            });
		}
	}
}
