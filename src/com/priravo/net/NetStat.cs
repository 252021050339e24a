namespace com.priravo.net
{
    /// <summary>
    /// Connection state codes sent through dispatchNetStatChangeEvent. Values 1 to 4 describe the
    /// socket; 5 and above describe web login and version checks.
    /// </summary>
    public class NetStat
    {
        public const byte CONNECTING = 1; //正在连接
        public const byte CONNECTED = 2; //已连上
        public const byte CLOSED = 3; //连接已断开
        public const byte TIME_OUT = 4; //连接超时
        public const byte WEB_SENDING=5;//web 请求连接中
        public const byte WEB_RESULTED=6;//web 返回
        public const byte WEB_LOGIN_COMPLETE=7;//登录web成功
        public const byte WEB_LOGIN_FAIL=8;//登录web 失败
        public const byte WEB_TIME_OUT=9;//web超时
        public const byte WEB_TOKEN_LOGIN_FAIL=10;//web token 验证失败
		public const byte WEB_TOKEN_LOGIN_ERROR=11;//web token 验证错误
		public const byte VERSION_CHECK_COMPLETE=12;//版本检查完成
		public const byte VERSION_OUT=13;//版本号错误

    }
}
