using com.priravo.game.ui;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Starts the stand-in servers on this machine, then the client from its login scene, and
    /// runs frames until the program quits, printing the client's log.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (GameServer.Servers servers = GameServer.Servers.Start())
            {
                servers.Accounts.AddUser("test", "123456");
                Console.WriteLine("web " + servers.Web.Root + ", game socket 127.0.0.1:" + servers.Game.Port);
                LoginScene.UseServers(servers.Web.Root, servers.Game.Port);
                // Frames at about real-time pace, as on a device.
                EngineLoop.SleepMsPerFrame = 20;
                LoginScene.Load(true);
                FisherScene.Register();
                bool menuShown = false;
                EngineLoop.Run(6000, () =>
                {
                    if (!menuShown && GameObject.FindObjectOfType<LoginMenu>() is LoginMenu menu
                        && (menu.transform.Find("menu").gameObject.activeSelf || menu.transform.Find("login").gameObject.activeSelf))
                    {
                        menuShown = true;
                        Console.WriteLine("login menu shown");
                    }
                    return EngineLoop.QuitRequested;
                });
                Console.WriteLine(EngineLoop.QuitRequested ? "the program quit" : "stopped after 6000 frames");
            }
            return 0;
        }
    }
}
