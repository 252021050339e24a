using com.priravo.game;

/// <summary>
/// Addresses used for remote testing.
/// </summary>
public class TestRomoteGameConfigMajiangGameURL2 : IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://studio.example/majiang2/"; }
    }

    public string WEB_TJ
    {
        get { return "http://studio.example/gamerecord/"; }
    }

    public string APP_PAGE
    {
        get { return "http://fir.im/app-f"; }
    }

    #endregion
}
