/// <summary>轮盘游戏协议类  </summary>
public class RouletteProtecalCode {
    /// <summary> 11000开数结果广播（对应MsgRouletteOpenNum类）  </summary>
    public const short OPEN_NUM = 11000;
    /// <summary> 11002轮次信息下发协议（进入房间时下发游戏信息）  </summary>
    public const short GAME_DATA = 11002;
    /// <summary> 11004玩家下注协议  </summary>
    public const short BET = 11004;
    /// <summary> 11006撤销下注协议  </summary>
    public const short BET_REMOVE = 11006;
    /// <summary> 11100管理后台开数号码 </summary>
    public const short ADMIN_OPEN_NUM = 11100;
}
