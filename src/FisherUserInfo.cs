/*
 * Edits the current user's profile. Start loads the user's record from the user data center, fills
 * the nickname field, selects a gender toggle and shows the head sprite. The toggle listeners and
 * headSelectIndex keep the chosen sex and head index. showInfo copies these and the edited
 * nickname into the cached user record and sends it over GameSocket.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.message;
using UnityEngine.Events;
using com.priravo.gate.message;

public class FisherUserInfo : MonoBehaviour
{

    [SerializeField]
    private Toggle boyTog;
    [SerializeField]
    private Toggle girlTog;

    [SerializeField]
    private InputField username;
    [SerializeField]
    private Image head;
    [SerializeField]
    private UserInfo uinfo;

    private byte sex;
    private string nickName;
    private int headIndex;

    void Start()
    {
        MsgUserInfo userData = GameDataCenter.userDataCenter.getData(GameDataCenter.getUserID());
        boyTog.onValueChanged.AddListener(OnValChangedRed);
        girlTog.onValueChanged.AddListener(OnValChangedBlue);
        nickName = userData.nickname;
        username.text = nickName;
        sex = userData.getSex();
        // A stored sex of 0 selects the girl toggle and any other value the boy toggle; the
        // listeners write back 1 for boy and 0 for girl.
        if (sex == 0)
        {
            girlTog.isOn = true;
        }
        else
        {
            boyTog.isOn = true;
        } 
        headIndex = userData.headIcon;
        headSelectIndex(headIndex);
    }

    private void OnValChangedRed(bool check)
    {
        if (check)
        {
            sex = (byte)1;
            CPDebug.Log("boy");
        }
    }

    private void OnValChangedBlue(bool check)
    {
        if (check)
        {
            sex = (byte)0;
            CPDebug.Log("girl");
        }
    }

    public void headSelectIndex(int idx)
    {
        headIndex = idx;
        head.sprite = uinfo.GetHeadSpriteByIndex(headIndex);
    }

    public void showInfo()
    {
        nickName = username.text;
        // Names shorter than two characters are not sent, and in that case the cached record is
        // left unchanged.
        if (nickName.Length >= 2)
        {
            MsgUserInfo userData = GameDataCenter.userDataCenter.getData(GameDataCenter.getUserID());
            userData.nickname = nickName;
            userData.headIcon = headIndex;
            userData.sex = sex;
            GameSocket.instance.send(userData);
        }
    }

    //读取粘贴板内容 
    static public string clipBoard
    {
        // Reads and writes the system clipboard through GUIUtility.systemCopyBuffer.
        get { return GUIUtility.systemCopyBuffer; }
        set { GUIUtility.systemCopyBuffer = value; }
    }
}
