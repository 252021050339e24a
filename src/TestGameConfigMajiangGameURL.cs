using com.priravo.game;

/// <summary>
/// Test addresses on a private LAN host.
/// </summary>
public class TestGameConfigMajiangGameURL : IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://192.168.0.222/majiang2/"; }
    }

    public string WEB_TJ
    {
        get { return "http://192.168.0.222/gamerecord/"; }
    }

    public string APP_PAGE
    {
        get { return "http://fir.im/app-b"; }
    }

    #endregion
}
