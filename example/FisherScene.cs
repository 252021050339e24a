using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.priravo.uicomp;

namespace Example
{
    /// <summary>
    /// The fishing scene's objects ("fisher") and the references its prefabs hold, with the fields
    /// the scene and prefab files would set (scenes are not written). Art and sound are blank.
    /// </summary>
    public static class FisherScene
    {
        public static void Register()
        {
            SceneManager.sceneLoaded -= onSceneLoaded;
            SceneManager.sceneLoaded += onSceneLoaded;
        }

        private static void onSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            if (scene.name == "fisher")
            {
                WirePrefabs();
                Build();
            }
        }

        private static T Add<T>(GameObject parent, string name) where T : Component
        {
            return LoginScene.Child(parent, name).AddComponent<T>();
        }

        private static Sprite[] Sprites(int n)
        {
            Sprite[] s = new Sprite[n];
            for (int i = 0; i < n; i++) s[i] = Resources.Load<Sprite>("art/" + i);
            return s;
        }

        private static GameObject Prefab(string path)
        {
            return (GameObject)Resources.Load(path);
        }

        private static SpriteRenderer Sr(GameObject prefab, string child)
        {
            return prefab.transform.Find(child).GetComponent<SpriteRenderer>();
        }

        /// <summary>The references each prefab's components hold to their own children and art.</summary>
        private static void WirePrefabs()
        {
            foreach (string net in new[] { "prefabs/net/net_3", "prefabs/net/net_4" })
            {
                LoginScene.Set(Prefab(net).GetComponent<NetEntity>(), "netSp", Prefab(net).GetComponentsInChildren<SpriteRenderer>(true));
            }
            GameObject point = Prefab("prefabs/game/PointNumber");
            LoginScene.Set(point.GetComponent<PointNumber>(), "template", Sr(point, "digit"));
            LoginScene.Set(point.GetComponent<PointNumber>(), "numberSprite", Sprites(10));
            GameObject bet = Prefab("prefabs/game/BetCoin");
            BetCoinNumber num = bet.transform.Find("textNum").GetComponent<BetCoinNumber>();
            LoginScene.Set(bet.GetComponent<BetCoinUnit>(), "coinBalala", bet.transform.Find("coinBalala").gameObject);
            LoginScene.Set(bet.GetComponent<BetCoinUnit>(), "textNum", num);
            LoginScene.Set(num, "template", Sr(num.gameObject, "digit"));
            LoginScene.Set(num, "bg", Sr(num.gameObject, "bg"));
            LoginScene.Set(num, "numberSprite", Sprites(10));
            LoginScene.Set(num, "colorBg", Sprites(2));
            foreach (int fish in new[] { 1, 2, 3, 4, 1000 })
            {
                Prefab("prefabs/fish/fish_" + fish).GetComponent<BoxCollider2D>().size = new Vector2(120, 60);
            }
            foreach (int seat in new[] { 0, 1, 2, 3 })
            {
                Prefab("prefabs/bullet/bullet" + BulletEntity.getBulletIndexName(seat)).GetComponent<BoxCollider2D>().isTrigger = true;
            }
            GameObject frozen = Prefab("prefabs/effect/Eff_Frozen");
            LoginScene.Set(frozen.GetComponent<FrozenEffect>(), "sp", Sr(frozen, "shard"));
        }

        private static void Build()
        {
            // The scene's SoundPlayer keeps itself alive across scenes; once one is kept, later entries use it.
            if (SoundPlayer.getInstance() == null)
            {
                GameObject sound = new GameObject("SoundPlayer");
                sound.AddComponent<AudioSource>();
                SoundPlayer player = sound.AddComponent<SoundPlayer>();
                LoginScene.Set(player, "uiAudioPlayer", Add<AudioSource>(sound, "ui"));
                LoginScene.Set(player, "pitckAudioPlayer", Add<AudioSource>(sound, "pitch"));
            }
            new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

            GameObject root = new GameObject("Game");
            G g = root.AddComponent<G>();
            GameSound gameSound = root.AddComponent<GameSound>();
            foreach (string clip in new[] { "shot", "powershot", "GoldCoin", "SliveCoin", "bingo", "switchCannon", "exchangeGold", "bgMusic", "waveMusic" })
            {
                LoginScene.Set(gameSound, clip, Resources.Load<AudioClip>("sound/" + clip));
            }
            AudioClip[] voices = new AudioClip[4];
            for (int i = 0; i < voices.Length; i++) voices[i] = Resources.Load<AudioClip>("sound/fish_voice" + i);
            LoginScene.Set(gameSound, "fish_voices", voices);

            Stage stage = Add<Stage>(root, "Stage");
            stage.bg = Add<SpriteRenderer>(stage.gameObject, "bg");
            stage.bg_under = Add<SpriteRenderer>(stage.gameObject, "bg_under");
            GameSpawner spawner = Add<GameSpawner>(stage.gameObject, "GameSpawner");
            EffectManager effects = Add<EffectManager>(stage.gameObject, "EffectManager");
            PlayersManager players = Add<PlayersManager>(stage.gameObject, "Players");
            players.playerList = new PlayerEntity[4];
            for (int i = 0; i < 4; i++)
            {
                players.playerList[i] = BuildPlayer(players.gameObject, i);
            }

            GamePlay gamePlay = Add<GamePlay>(root, "GamePlay");
            LoginScene.Set(gamePlay, "gameSpawner", spawner);
            gamePlay.playerMgr = players;
            LocalServer localServer = Add<LocalServer>(root, "LocalServer");
            LoginScene.Set(localServer, "gameSpawner", spawner);
            localServer.gamePlay = gamePlay;

            GameObject ui = new GameObject("GameUI");
            stage.gameui = ui.GetComponent<RectTransform>();
            FisherCommonUI fishUI = ui.AddComponent<FisherCommonUI>();
            LoginScene.Set(fishUI, "addCutRect", LoginScene.Child(ui, "addCut").GetComponent<RectTransform>());
            GameObject[] boards = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                boards[i] = BuildUserInfo(ui, "scoreboard" + i);
                FisherOutScores outScores = boards[i].AddComponent<FisherOutScores>();
                LoginScene.Set(outScores, "scoreTxt", boards[i].transform.Find("score").GetComponent<Text>());
                LoginScene.Set(outScores, "scoreImage", Add<Image>(boards[i], "full"));
            }
            LoginScene.Set(fishUI, "uInfo", boards);
            LoginScene.Set(fishUI, "exchangeUI", BuildUserInfo(ui, "exchange"));
            LoginScene.Set(fishUI, "scoreBoardSprites", Sprites(4));
            LoginScene.Set(fishUI, "roomName", Add<Text>(ui, "roomName"));
            LoginScene.Set(fishUI, "moneyTxt", Add<Text>(ui, "money"));
            LoginScene.Set(fishUI, "money2Txt", Add<Text>(ui, "money2"));

            FishLoading loading = Add<FishLoading>(ui, "FishLoading");
            loading.cTips = Add<ClickTips>(ui, "ClickTips");
            loading.cTips.gameObject.SetActive(false);
            loading.proBar = Add<ProgressBar>(loading.gameObject, "bar");
            LoginScene.Set(loading.proBar, "bar", Add<Image>(loading.proBar.gameObject, "fill"));

            g.effectMgr = effects;
            g.localServer = localServer;
            g.playerMgr = players;
            g.gameSound = gameSound;
            g.fishUI = fishUI;
            g.stage = stage;
            g.gameSpawner = spawner;
            BootUp boot = Add<BootUp>(root, "BootUp");
            LoginScene.Set(boot, "stage", stage);
            // The camera shows the 1920x1080 design stage centred on the screen; the stand-in camera's
            // world is screen pixels, so the stage root carries that mapping.
            root.transform.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            root.transform.localScale = Vector3.one * Screen.height / Configs.screenHeight_;
        }

        private static GameObject BuildUserInfo(GameObject parent, string name)
        {
            GameObject board = LoginScene.Child(parent, name);
            board.SetActive(false);
            board.AddComponent<Image>();
            UserInfo info = board.AddComponent<UserInfo>();
            LoginScene.Set(info, "nameTF", Add<Text>(board, "name"));
            LoginScene.Set(info, "score", Add<Text>(board, "score"));
            LoginScene.Set(info, "money", Add<Text>(board, "money"));
            return board;
        }

        private static PlayerEntity BuildPlayer(GameObject parent, int seat)
        {
            GameObject go = LoginScene.Child(parent, "player" + seat);
            PlayerEntity p = go.AddComponent<PlayerEntity>();
            p.Reverse = seat >= 2;
            p.cannon = LoginScene.Child(go, "cannon");
            p.cannonFire = p.cannon.AddComponent<Animator>();
            p.cannonSp = p.cannon.AddComponent<SpriteRenderer>();
            p.shotFire = Add<Animator>(go, "shotFire");
            p.betNum = Add<PlayerCoinNumber>(go, "bet");
            p.betNum.numberSprite = Sprites(10);
            p.betNum.cnum = new SpriteRenderer[7];
            for (int i = 0; i < 7; i++) p.betNum.cnum[i] = Add<SpriteRenderer>(p.betNum.gameObject, "n" + i);
            p.powerNum = Add<PowerScoresNumber>(go, "power");
            p.powerNum.numberSprite = Sprites(10);
            p.powerNum.template = Add<SpriteRenderer>(p.powerNum.gameObject, "digit");
            p.line = Add<DrawLine>(go, "line");
            p.rewardBet = Add<PlayerBetCoin>(go, "rewardBet");
            p.lockIcon = LoginScene.Child(go, "lockIcon");
            return p;
        }
    }
}
