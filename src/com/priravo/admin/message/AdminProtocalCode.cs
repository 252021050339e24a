namespace com.priravo.admin.message
{
	public class AdminProtocalCode
	{
		public const short BUY_EXCHANGE = 10002;// 购买/兑换
		/// <summary>
		/// Sent empty as a request and received as single order items.
		/// </summary>
		public const short ORDER = 10004;// 订单列表 循环请求
		public const short MONITORING_ROOM = 10006;// 设置/取消当前监控的房间 UI 中显示当前监控的房间
		public const short VITUAL_PLAYER_NUM = 10010;// 特定房间设置虚拟人数
		public const short CLOSE_ROOM = 10012;	// 特定房间开启/关闭
		/// <summary>
		/// The payload starts with a data type tag: 2000 fisher, 2002 roulette.
		/// </summary>
		public const short ROOM_SETTING = 10020;// // 房间数据设置 2000捕鱼 2002轮盘
		public const short ROOM_DYNAMIC_SETTING = 10022;// 房间数据设置,注意其值是动态的{@link com.priravo.admin.data.BaseAdminData}
		public const short ROOM_SETTING_UPDATE_BROADCAST = 10028;	// 房间数据设置广播更新,在收取并且成功设置10022时，给轮询所有满足条件的用户发送此广播
		public const short TRANSFER_ACCOUNTS = 10030;
		public const short XIA_FEN_ROOM_CARD = 10032;//下分房卡
		public const short XIA_FEN_MONEY = 10034;//下分金币
		public const short BROADCAST_ALERT = 10040;// 管理员公告，带红色框框提示的
		public const short BROADCAST_INFO = 10042;	// 管理员通知，滚动条
		public const short USER_SET_FRIEND_ID = 10050;// 设置用户的帮助id

		public const short USER_INFO_GET = 10060; // 获取实时在线人数
		
	}
}
