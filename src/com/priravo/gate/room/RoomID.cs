namespace com.priravo.gate.room
{
    /// <summary>
    /// Ids of the fixed rooms: the login room, the hall and the dou di zhu halls.
    /// </summary>
    public class RoomID
    {
        public const int LOGIN = 100;
        public const int HALL = 2000;
        public const int JDDDZ_HALL = 2110;
        public const int NZDDZ_HALL = 2120;
    }
}
