/*
 * Holds the Chinese user-facing texts the game shows: short labels, alert messages, room words and
 * round status names, as public static strings. The fields are not readonly, so any code can
 * reassign a text at run time, and every later reader sees the new value.
 */
using System;

public class GlobalLgConfig
{
    /// <summary>
    /// Short labels for paying, buying, the administrator, price, gold coins, room cards and items.
    /// </summary>
    public static String T_PAY = "支付";
    public static String T_BUY = "购买";
    public static String P_MANAGER = "管理员";
    public static String P_PRICE = "售价";
    public static String P_MONEY = "金币";
    public static String P_ROOM_CARD = "房卡";
    public static String P_GOODS = "道具";

    // ======ACTION

    public static String I_OUTLINE_PAY = "线下充值";

    /// <summary>
    /// Alerts for errors, network and socket failures, login problems and invalid form input; the
    /// two texts ending in KEFU tell the player to contact customer service.
    /// </summary>
    public static String ALERT_ERROR = "发生错误！";
    public static String ALERT_NEW_VERSION_NEED_UPDATE = "需要更新版本，是否下载最新版本？";
    public static String ALERT_FUN_BUILDING = "功能开发中！";
    public static String ALERT_DATA_SENDING = "数据提交中，请稍后再试！";
    public static String ALERT_WEB_NET_NO_CONNECT = "网络连接失败！";
    public static String ALERT_SOCKET_TIME_OUT = "游戏服务器连接超时，请检查网络后重新连接！";
    public static String ALERT_SOKET_CLOSED_RETRY = "连接已经断开，是否重新连接？";
    public static String ALERT_ONLINE_SWITCH = "您的账号已经在其它设备登录，如果不是本人操作请立即修改密码后重新登录！";
    public static String ALERT_LOGIN_FAIL = "登陆失败，请重新登录";
    public static String ALERT_LOGIN_CANCEL = "登陆取消";
    public static String ALERT_TOKEN_LOGIN_FAIL = "登陆验证失败，请重新登录";
    public static String ALERT_TOKEN_LOGIN_FAIL_WX = "微信登陆验证失败，请重新登录";
    public static String ALERT_NEED_INPUT_USERNAME = "请正确输入用户名！";
    public static String ALERT_NEED_INPUT_PASSWORD = "请正确输入密码！";
    public static String ALERT_NEED_INPUT_FRIEND = "请正确输入正确推荐人！";
    public static String ALERT_NEED_INPUT_NEW_PASSWORD = "请正确输入新密码！";
    public static String ALERT_INPUT_PASSWORD_NO_SAME = "两次密码输入不一致！";
    public static String ALERT_INPUT_NEW_PASSWORD_SAME = "密码未修改！";
    public static String ALERT_INPUT_NEED_MONEY = "请输入正确金额！";
    public static String ALERT_BUY_COMPLETE_PLEASE_CONNECT_KEFU = "订单已经提交，请联系客服充值！";
    public static String ALERT_EXCHANGE_PLEASE_CONNECT_KEFU = "请联系客服充值！";
    public static String ALERT_INPUT_ACCOUNTS = "请输入正确支付定单号！";
    public static String ALERT_INPUT_ACCOUNTS_INFO = "请输入付款订单号（如支付宝订单号）";

    /// <summary>
    /// Balance and betting alerts, then room password, exit, dissolve-vote, wrong room number and
    /// give-up-winning-hand confirmations.
    /// </summary>
    public static String ALERT_CANT_EXCHANGE_NO_HAVE_MONEY = "可兑换余额不足！";
    public static String ALERT_NO_MONEY = "可用余额不足！";
    /// <summary>
    /// Ends in a full-width colon, so it reads as a prefix to the amount that must be kept.
    /// </summary>
    public static String ALERT_NEED_KEEP_MONEY = "必须保留：";
    public static String ALERT_NO_BET_MONEY = "当前可用注码不足！";
    public static String ALERT_CURRENT_STAT_CANT_BET = "当前状态不能下注！";
    public static String ALERT_ROOM_INPUT_PASSWORD = "请输入房间密码！";
    public static String ALERT_EXITGAME_ASK = "确定退出游戏？";
    public static String ALERT_TO_VOTE_END_GAME = "确定发起解散游戏投票？";
    public static String ALERT_ROOM_ERROR_NUMER = "房间号码错误！";
    public static String ALERT_ZIPAI_PASS_HU = "确定放弃胡吗？";

    /// <summary>
    /// Suffix meaning "'s room", placed after an owner's name to form a room title.
    /// </summary>
    public static String P_ROOM_NAME_LAST = "的房间";
    /// <summary>
    /// Words for a round and for a score cap.
    /// </summary>
    public static String P_ROUND = "局";
    public static String P_TOPSCORE = "封顶";

    /// <summary>
    /// Phase labels for a round: ready, start, playing, bet, dealing, playing a card, waiting,
    /// settlement, end and comparing hands.
    /// </summary>
    public static String P_READY = "准备";
    public static String P_START = "开始";
    public static String P_PLAYING = "游戏中";
    public static String P_BET = "下注";
    public static String P_FAPAI = "发牌";
    public static String P_CHUPAI = "出牌";
    public static String P_WAIT = "等待";
    public static String P_ACCOUNT = "结算";
    public static String P_END = "结束";
    public static String P_PK = "比牌";
    /// <summary>
    /// Progress and failure texts for the WeChat login flow.
    /// </summary>
    public static String P_WX_LOGIN = "微信登陆中";
    public static String P_WX_FAST_LOGIN = "微信快速登陆检测";
    public static String P_WX_LOGIN_ERROR = "微信登陆出错";
    public static String P_WX_LOGIN_CANCEL = "微信登陆取消";
    public static String P_WX_USER_INFO_FAIL = "微信用户数据获取失败";
}
