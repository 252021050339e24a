/*
 * Shows the local user's own entry in one leaderboard, chosen by topType. Start takes the shared
 * Top for that type from TopCenter, fills myTopItemShow from its cached data, and then sends a
 * TOP_GETMY request carrying topType. The change and remove handlers only react to the current
 * user's id, and OnDestroy unsubscribes them.
 */
using UnityEngine;
using com.priravo.top;
using com.priravo.net;
using com.priravo.top.ui;
namespace com.game.poker.ddz.ui.top
{
    public class MyTop : MonoBehaviour
    {
        [SerializeField]
        private TopItemShow myTopItemShow;
        [SerializeField]
        private short topType = 120;
        private Top top;
        private Coroutine nextDoCor;

        void Start()
        {
            top = TopCenter.getTop(topType);
            top.onDataChange += onTopChange;
            top.onDataRemove += onRemoveData;
            if (GameDataCenter.getMyUser() != null)
            {
                myTopItemShow.setData(top.getData(GameDataCenter.getMyUser().userID));
            }
            // The display is refreshed afterwards only through the onDataChange and onDataRemove
            // handlers, not by this call.
            GameSocket.instance.send(new MsgOneInt(GameProtocolCode.TOP_GETMY, topType));
        }
        void OnDestroy()
        {
            if (top != null)
            {
                top.onDataChange -= onTopChange;
                top.onDataRemove -= onRemoveData;
            }
        }
        void onTopChange(int id)
        {
            if ((GameDataCenter.getMyUser() != null) && (id == GameDataCenter.getMyUser().userID))
            {
                myTopItemShow.setData(top.getData(id));
            }
        }
        void onRemoveData(int id)
        {
            if ((GameDataCenter.getMyUser() != null) && (id == GameDataCenter.getMyUser().userID))
            {
                myTopItemShow.setData(top.getData(id));
            }
        }
    }
}
