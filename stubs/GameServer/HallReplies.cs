// Stand-in of the game's web server for the hall (not the servers' code): the WeChat pay order page.
// It holds no game rules and never pays an order.
namespace GameServer;

public static class HallReplies
{
    /// <summary>wxpay.php's order: lines "'field' => value" naming the PayReq fields.</summary>
    public const string WxPayOrder = "array(\n'appid' => wx0000000000000000\n'partnerid' => 1000000000\n'prepayId' => wx00unpaid\n" +
        "'packageValue' => Sign=WXPay\n'nonceStr' => 0a1b2c3d\n'timeStamp' => 1800000000\n'sign' => 00000000000000000000000000000000\n)";

    public static void Install(Servers servers)
    {
        servers.Web.Files["wxpay/wxpay.php"] = System.Text.Encoding.UTF8.GetBytes(WxPayOrder);
    }
}
