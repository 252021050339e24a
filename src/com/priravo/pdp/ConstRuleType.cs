/*
 * Republishes ProtocalParseCode.DDZ as the rule-type constant DDZ, keeping both values equal.
 */
namespace com.priravo.pdp
{
    public class ConstRuleType
    {
        public const int DDZ = ProtocalParseCode.DDZ;
    }
}
