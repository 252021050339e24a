using com.priravo.net;
namespace com.priravo.game.fisher.message
{
    /// <summary>
    /// The level state (0 end, 1 start, 2 playing) and the current level.
    /// </summary>
    public class MsgFisherGameData : OnlyReadMessage
    {
        public short levelState;
        public int currentLevelID;

        public MsgFisherGameData()
        {
            protocalCode = FisherProtecalCode.GAME_DATA;
        }

        public override void read(ByteBufferV0 buf)
        {
            levelState = buf.ReadShort();
            currentLevelID = buf.ReadInt();
        }
    }
}
