/*
 * Enumerates three options, kefu, weixin and alipay, valued zero through two.
 */
namespace com.priravo.game.ui
{
    public enum PayType
    {
        kefu,
        weixin,
        alipay
    }
}
