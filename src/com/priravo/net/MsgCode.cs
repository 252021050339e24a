namespace com.priravo.net
{
    /// <summary>
    /// Codes the table and hall buttons send to leave a room.
    /// </summary>
    public class MsgCode
    {
        public const short BACK_ROOM = GameProtocolCode.ROOM_BACK;
        public const short BACK_HOME = GameProtocolCode.ROOM_BACK_HOME;
        public const short BACK_TO_HALL = GameProtocolCode.ROOM_BACK_HALL;
        /// <summary>Carries the ids of the rooms to close.</summary>
        public const short CLOSE_ROOM = GameProtocolCode.ROOM_MUL_CLOSE;
    }
}
