/*
 * List row for one player, keyed by the integer user ID passed to setData. Its kick action asks
 * for confirmation and then sends a kick request for that ID.
 */
using UnityEngine;
using com.priravo.uicomp;
using com.priravo.net;
using com.priravo.gate.message;

public class PlayerItem : AbstractListItem
{
    private const short KICK_USER_CODE = 170;

    [SerializeField]
    UserInfo user = null;

    public int userID = 0;

    public override void setData(int data)
    {
        userID = data;
        base.setData(data);
        user.setUserID(data);
    }
    public override void setData(object data)
    {
    }

    public void kick()
    {
        // A zero ID means no player is bound, so kick does nothing.
        if (userID != 0)
        {
            MsgUserInfo info = GameDataCenter.userDataCenter.getData(userID);
            // Falls back to a generic question when the user data center has no info for the ID.
            string kickName = "确定踢出吗?";
            if (info != null)
            {
                kickName = "确定踢出【" + info.nickname + "】吗?";
            }

            Alert.alert(kickName, (int yn) =>
            {
                if (yn == Alert.YES)
                {
                    GameSocket.instance.send(new MsgOneInt(KICK_USER_CODE, userID));
                }
            });
        }
    }


}
