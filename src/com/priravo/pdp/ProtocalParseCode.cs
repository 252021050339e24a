/*
 * Parser tags placed in element 0 of data arrays; 100 to 102 are the ones registered when the
 * parser base class initializes.
 */
namespace com.priravo.pdp
{
    public class ProtocalParseCode
    {
        //解析器基础编号
        public const int BOOLEAN32 = 100;
        public const int TAG_FLOAT = 101;
        public const int TAG_INT = 102;

        //DDZ 业务
        //解析器索引
        public const int DDZ = 1000;

        //admin数据
        public const int ADMIN_DATA_ROULETTE = 2000;
        
        public const int PDK = 3000;//扑克
        

    }
}
