/*
 * Sends the trimmed text of an input field as a table chat message and clears the field first;
 * blank or whitespace-only input sends nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.net;


public class TalkPanel : MonoBehaviour
{
    [SerializeField] private InputField input;
    public TalkPanel()
    {

    }
    public void send()
    {
        if (input != null)
        {
            string content = input.text.Trim();
            if (content != string.Empty)
            {
                input.text = string.Empty;
                GameSocket.instance.send(new MsgOneString(GameProtocolCode.TABLE_CHAT_TEXT, content));
            }
        }
    }
}
