/*
 * Implements IGameURL with three constant addresses for one game build: the web root, the
 * game-record base and the app download page.
 */
using com.priravo.game;
 
public class FishGameURL:IGameURL
{
    #region IGameURL 成员


    public string WEB_ROOT
    {
        get { return  "http://fish.partner-d.example/fisher/"; }
    }

    public string WEB_TJ
    {
        get { return "http://studio.example/gamerecord/"; }

    }

    public string APP_PAGE
    {
        get { return "http://www.fir.im/app-a"; }
    }

    #endregion
}
