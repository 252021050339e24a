/*
 * Drives the client through start-up and login against the web and game servers that App.Start and
 * App.LoginToHall return, then inspects what those servers recorded. Each test reads form fields
 * from the recorded web requests, frames from the game server, and panel or scene state from the
 * client. App.Run pumps the client until a condition holds or its limit runs out. The tests cover
 * the version check, account login, registration, automatic registration from fast start, a
 * rejected password, a saved-token start with a reconnect after a drop, and a refused connect
 * followed by a retry.
 */
using com.priravo.game;
using com.priravo.game.ui;
using com.priravo.net;
using GameServer;
using Tests.Harness;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Lobby
{
    public class StartAndLoginTests
    {
        /// <summary>
        /// Looks up the named child under the panel and returns its InputField; the tests fill
        /// these fields and then call the panel's method directly instead of pressing a button.
        /// </summary>
        private static InputField Field(string panel, string name)
        {
            return App.Panel(panel).transform.Find(name).GetComponent<InputField>();
        }

        [Fact]
        public void StartChecksTheVersionAndShowsTheMenu()
        {
            Servers servers = App.Start();
            // First throws when no recorded path contains checkv.php, so the test also fails if
            // the version check was never sent.
            WebRequest check = servers.Web.Requests.First(r => r.PathAndQuery.Contains("checkv.php"));
            Assert.Equal("game", check.Form["m"]);
            Assert.Equal("android", check.Form["p"]);
            Assert.True(App.Panel("menu").activeSelf);
            Assert.False(App.Panel("login").activeSelf);
        }

        [Fact]
        public void AccountLoginSendsTheMd5AndReachesTheHall()
        {
            Servers servers = App.LoginToHall();
            WebRequest login = servers.Web.Requests.First(r => r.PathAndQuery.Contains("login.php"));
            Assert.Equal("u1", login.Form["username"]);
            // The login form carries the Md5 of the password as Messages.Md5 computes it, while
            // the register test below expects the plain password in its form.
            Assert.Equal(Messages.Md5("pw1"), login.Form["password"]);
            // The first string in the TOKEN_LOGIN frame must be the token the account store holds
            // for u1. The user id the client keeps afterwards must be that same account's id.
            Frame token = servers.Game.WaitFor(GameProtocolCode.TOKEN_LOGIN);
            Assert.Equal(servers.Accounts.Find("u1").Token, token.Reader().ReadString());
            Assert.Equal(servers.Accounts.Find("u1").UserID, GameDataCenter.getUserID());
        }

        [Fact]
        public void RegisterSendsThePlainPasswordAndReachesTheHall()
        {
            Servers servers = App.Start();
            // The register panel is switched on and filled, and regUser is then called on it
            // directly.
            App.Panel("reg").SetActive(true);
            Field("reg", "username").text = "newcomer";
            Field("reg", "password").text = "secret";
            Field("reg", "password2").text = "secret";
            Field("reg", "friend").text = "f";
            Field("reg", "nickName").text = "Newcomer";
            App.Panel("reg").GetComponent<RegUser>().regUser();
            // App.Run returns true once its predicate holds, so reaching the hall scene shows that
            // registration and the login after it both completed.
            Assert.True(App.Run(() => App.InScene("hall")));
            // The query auto=0 picks out the manual registration request, and the fast-start test
            // looks for auto=1 instead.
            WebRequest reg = servers.Web.Requests.First(r => r.PathAndQuery.Contains("reg.php?auto=0"));
            Assert.Equal("secret", reg.Form["password"]);
            Assert.Equal("Newcomer", reg.Form["nicename"]);
            Assert.NotNull(servers.Accounts.Find("newcomer"));
        }

        [Fact]
        public void FastStartWithNothingSavedRegistersAutomatically()
        {
            // Starts with onlyPlantfromMode false. With nothing saved, fastStart then sends an
            // auto=1 registration whose username is empty and whose friend field is game.
            Servers servers = App.Start(onlyPlantfromMode: false);
            App.Find<LoginMenu>().fastStart();
            Assert.True(App.Run(() => App.InScene("hall")));
            WebRequest reg = servers.Web.Requests.First(r => r.PathAndQuery.Contains("reg.php?auto=1"));
            Assert.Equal(string.Empty, reg.Form["username"]);
            Assert.Equal("game", reg.Form["friend"]);
        }

        [Fact]
        public void WrongPasswordIsAlertedAndTheLoginPanelStays()
        {
            Servers servers = App.Start();
            App.Panel("login").SetActive(true);
            Field("login", "username").text = "u1";
            Field("login", "password").text = "wrong";
            App.Panel("login").GetComponent<LoginToken>().login();
            // The wait needs more than one Alert to exist, and the assertion after it requires one
            // of them to show the web server's LoginErrorText.
            Assert.True(App.Run(() => UnityEngine.Object.FindObjectsOfType(typeof(Alert)).Length > 1));
            Assert.Contains(UnityEngine.Object.FindObjectsOfType(typeof(Alert)).Cast<Alert>(),
                a => a.GetComponentInChildren<Text>().text == servers.Web.LoginErrorText);
            // A run with no condition and a limit of 20 gives any late change of panel or
            // connection time to happen before the checks that follow.
            App.Run(null, 20);
            Assert.True(App.Panel("login").activeSelf);
            Assert.Empty(servers.Game.Received);
            // Each open Alert is confirmed through yes before the test ends.
            foreach (Alert a in UnityEngine.Object.FindObjectsOfType(typeof(Alert)).Cast<Alert>()) a.yes();
        }

        [Fact]
        public void SavedTokenStartsFastAndReconnectsAfterADrop()
        {
            Servers servers = App.Start();
            Account u1 = servers.Accounts.Find("u1");
            // A token, the loopback address and the game server's port in LocalGameData, together
            // with the FAST_START menu stat, make the client connect straight to the game server.
            LocalGameData.instance.token = servers.Accounts.IssueToken(u1);
            LocalGameData.instance.ip = "127.0.0.1";
            LocalGameData.instance.port = servers.Game.Port;
            GameEventCenter.instance.setLoginMenuStat(GLoginMenuStat.FAST_START);
            Assert.True(App.Run(() => App.InScene("hall")));
            // This path sends no login.php request at all.
            Assert.Empty(servers.Web.Requests.Where(r => r.PathAndQuery.Contains("login.php")));

            // Received is cleared first, so any TOKEN_LOGIN seen afterwards can only come from the
            // reconnect that follows DropAll.
            servers.Game.ClearReceived();
            servers.Game.DropAll();
            Assert.True(App.Run(() => servers.Game.Received.Any(f => f.Code == GameProtocolCode.TOKEN_LOGIN)));
            // The reconnect counts only when the socket is connected again and a game-server
            // session belongs to u1, and the scene must still be hall.
            Assert.True(App.Run(() => GameSocket.instance.isConnected && servers.Game.Sessions.Any(s => s.Account == u1)));
            Assert.True(App.InScene("hall"));
        }

        [Fact]
        public void ARefusedConnectTimesOutAndTheRetryReachesTheHall()
        {
            Servers servers = App.Start();
            // Binding to port 0 lets the system choose a free port. Stopping the listener at once
            // leaves a loopback port where connects are refused.
            var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            int refusingPort = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            LocalGameData.instance.token = servers.Accounts.IssueToken(servers.Accounts.Find("u1"));
            LocalGameData.instance.ip = "127.0.0.1";
            LocalGameData.instance.port = refusingPort;
            GameEventCenter.instance.setLoginMenuStat(GLoginMenuStat.FAST_START);
            // After a bounded run with no condition, the connection to the refusing port must not
            // be up.
            App.Run(null, 100);
            Assert.False(GameSocket.instance.isConnected);
            // The port is pointed back at the game server before the retry, so the retry can
            // succeed. The larger limit passed to App.Run leaves room for the timeout.
            LocalGameData.instance.port = servers.Game.Port;
            // The retry follows the 5 s connect timeout.
            Assert.True(App.Run(() => App.InScene("hall"), 20000));
        }
    }
}
