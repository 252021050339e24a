/*
 * A phrase code paired with its text, set once by the constructor. The two values can only be read
 * back through the getters.
 */
namespace com.priravo.gate.room
{
    public class TableChatData
    {
        private short code;
        private string msg;

        public TableChatData(short code, string msg)
        {
            this.code = code;
            this.msg = msg;
        }

        public short getCode()
        {
            return this.code;
        }

        public string getMsg()
        {
            return this.msg;
        }
    }
}
