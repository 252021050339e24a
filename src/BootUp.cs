/*
 * Boots the game scene. Awake fetches the shared game logic, asks the clock service for server
 * time and touches the config service instance. Start keeps the screen awake and launches Login.
 * Login waits one second, sets the seat orientation, marks the logic running, initialises it and
 * starts background music. OnDestroy clears both services and stops the logic.
 */
using System.Collections;
using UnityEngine;

public class BootUp : MonoBehaviour {
    private bool isRunnning_ = false;
    private GLogic gameLogic = null;
    [SerializeField]
    private Stage stage;
    private int containerIdx_ = 0;
    private string status_ = string.Empty;

    // Demo Host addr
    private string m_devHost = string.Empty;
    private string m_devHtmlRootPath = string.Empty;
    private string m_devAPIRootPath = string.Empty;

    // Use this for initialization
    void Awake() {
        gameLogic = ManagerComponent<GLogic>.Instance;
        ClockTimer clock = ServiceLocator<ClockTimer>.Instance;
        clock.GetServerTime();

        Configs config = ServiceLocator<Configs>.Instance;
    }

    // Use this for initialization
    void Start() {

        PlatformSetting();

        StartCoroutine(Login());
    }

    IEnumerator Login() {

        yield return new WaitForSeconds(1);

        int localPlayerIndex = GameTable.instance.getMySeatIndex();
        Configs.Reverse = false;
        // Seats 2 and 3 are the ones placed near the top edge in Configs.playPos. Reverse is reset
        // to false first, so a true value from an earlier session never carries over to seat 0 or
        // 1.
        if(localPlayerIndex >= 2) {
            Configs.Reverse = true;
            stage.reverse();
        }

        gameLogic.runing = true;
        gameLogic.init();

        G.Ins.gameSound.playBGM();


    }

    void OnDestroy() {

        ServiceLocator<Configs>.clear();
        ServiceLocator<ClockTimer>.clear();

        gameLogic.runing = false;
        gameLogic.OnDestroy();

        gameLogic = null;
    }


    private void PlatformSetting() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Returns a literal IP address unchanged. Otherwise it resolves the name through DNS and
    /// returns the first address, falling back to the input string when the lookup lists none.
    /// </summary>
    string getHostIpAddress(string host) {
        System.Net.IPAddress ip;

        if (!System.Net.IPAddress.TryParse(host, out ip))
        {
            System.Net.IPHostEntry ipaddr = System.Net.Dns.GetHostEntry(host);
            if (null != ipaddr && 0 < ipaddr.AddressList.Length) {
                return ipaddr.AddressList[0].ToString();
            }
        }

        return host;
    }

    public void setHost(string hostName) {
        if (string.Empty == hostName) {
            return;
        }
        Configs conf = ServiceLocator<Configs>.Instance;
        conf.setup( hostName );
    }
}
