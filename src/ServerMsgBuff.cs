/*
 * Queues inbound server messages for LocalServer. The fire, hit and level lists and the latest
 * score snapshot are public fields. Fish spawns sit in a private list that is reached only through
 * methods that lock it.
 */
using System.Collections.Generic;
using com.priravo.game.fisher.message;
using com.priravo.gate.message;


public class ServerMsgBuff
{
    public MsgFisherScores playerBets;
    public  List<MsgFisherBulletFire> bulletFiremsg = new List<MsgFisherBulletFire>();
    private List<MsgFisherFishData> fishmsg = new List<MsgFisherFishData>();
	public List<MsgFisherBulletHit> bulletHitmsg = new List<MsgFisherBulletHit> ();
	public List<MsgFisherGameData> datamsg = new List<MsgFisherGameData>();
	public void addFish(MsgFisherFishData msg)
    {
        lock (fishmsg)
        {
            fishmsg.Add(msg);
        }
    }
    public void removeFishAt(int i = 0)
    {
        lock (fishmsg)
        {
            fishmsg.RemoveAt(i);
        }
        
    }
    /// <summary>
    /// Throws if the index is out of range, which is why LocalServer calls hasFishData first.
    /// </summary>
    public MsgFisherFishData getFishIndex(int i = 0)
    {
        lock (fishmsg)
        {
            return fishmsg[i];
        }
    }
    public bool hasFishData()
    {
        lock (fishmsg)
        {
            return fishmsg.Count > 0;
        }
    }

}
