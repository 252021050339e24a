/*
 * Static front for match records. Incoming MsgRecordItem rows go into matchDataCenter under
 * sequential keys, and the Get* methods send record requests through GameSocket.
 */
using com.priravo.gate;
using com.priravo.net;
using com.priravo.utils;

namespace com.priravo.record
{
    public class RecordDataCenter
    {
        public static readonly DataCenter<MsgRecordItem> matchDataCenter = new DataCenter<MsgRecordItem>();

        public static void addMatchData(MsgRecordItem msg)
        {
            // The key is the current count, so rows are numbered 0, 1, 2 in arrival order;
            // resetMatch empties the store so numbering restarts at 0.
            matchDataCenter.addData(matchDataCenter.getCount(), msg);
        }

        public static void GetTotalledInfo(int type, int mode, bool totalled)
        {
            GameSocket.instance.send(new MsgGetMatchList(type, mode, totalled));
        }

        public static void GetDetailedInfo(int type, int mode, long matchID)
        {
            GameSocket.instance.send(new MsgGetRoundRecord(type, mode, matchID));
        }

        public static void GetAllDetailedInfo(int type, int mode)
        {
            // Reuses the MsgGetMatchList layout with totalled fixed to false.
            GameSocket.instance.send(new MsgGetMatchList(GameProtocolCode.GAME_GET_RECORD_DETAIL, type, mode, false));
        }

        public static void resetMatch()
        {
            matchDataCenter.clear();
        }
    }
}
