using Example;
using GameServer;
using Tests.Harness;
using UnityEngine;
using com.priravo.uicomp;
using UnityEngine.UI;

namespace Tests.Hall
{
    /// <summary>Builds hall objects as the scene would and talks to the game server stand-in.</summary>
    public static class Hall
    {
        /// <summary>A scene part built inactive, so fields are set before Awake/OnEnable as a loaded scene has them; Show starts it.</summary>
        public static GameObject Root(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        public static void Show(GameObject root)
        {
            root.SetActive(true);
            App.Run(null, 2);
        }

        public static T Add<T>(string name, GameObject parent = null) where T : Component
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        /// <summary>A VList whose item template (inactive, as a prefab) carries TItem with the Text fields named.</summary>
        public static VList List<TItem>(string name, GameObject parent, params string[] texts) where TItem : AbstractListItem =>
            List<VList, TItem>(name, parent, texts);

        public static TList List<TList, TItem>(string name, GameObject parent, params string[] texts) where TList : VList where TItem : AbstractListItem
        {
            TList list = Add<TList>(name, parent);
            if (list.GetComponent<RectTransform>() == null) list.gameObject.AddComponent<RectTransform>();
            TItem item = Add<TItem>(name + "Item", parent);
            if (item.GetComponent<RectTransform>() == null) item.gameObject.AddComponent<RectTransform>();
            item.gameObject.SetActive(false);
            foreach (string t in texts) Set(item, t, Add<Text>(t, item.gameObject));
            Set(list, "listItem", item.gameObject);
            return list;
        }

        /// <summary>An object kept out of the scene as a prefab is; build(go) adds its components while it is inactive.</summary>
        public static GameObject Prefab(string name, System.Action<GameObject> build)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            build(go);
            EngineLoop.MarkTemplate(go, true);
            go.SetActive(true);
            return go;
        }

        public static TItem[] Rows<TItem>(VList list) where TItem : Component =>
            Enumerable.Range(0, list.transform.childCount).Select(i => list.transform.GetChild(i).GetComponent<TItem>()).ToArray();

        public static string Text(Component row, string name) => row.transform.Find(name).GetComponent<Text>().text;

        public static void Set(object component, string field, object value) => LoginScene.Set(component, field, value);

        public static InputField Input(string name, string text, GameObject parent = null)
        {
            InputField f = Add<InputField>(name, parent);
            f.text = text;
            return f;
        }

        public static void Push(short code, MessageWriter w) => App.Servers.Game.Push(code, w.ToArray());

        /// <summary>Runs frames until the client has sent a message with this code and returns the last one.</summary>
        public static MessageReader Sent(short code, int nth = 1)
        {
            GameSocketServer game = App.Servers.Game;
            if (!App.Run(() => game.Received.Count(f => f.Code == code) >= nth, 500)) return null;
            return game.Received.Where(f => f.Code == code).ElementAt(nth - 1).Reader();
        }

        public static bool NotSent(short code)
        {
            App.Run(null, 20);
            return !App.Servers.Game.Received.Any(f => f.Code == code);
        }

        public static Alert[] Alerts() => UnityEngine.Object.FindObjectsOfType(typeof(Alert)).Cast<Alert>().ToArray();

        public static bool Alerted(string text) => Alerts().Any(a => a.GetComponentInChildren<Text>().text == text);

        public static void AnswerAlerts()
        {
            foreach (Alert a in Alerts()) a.yes();
            App.Run(null, 2);
        }

        /// <summary>The hall with u1 logged in, nothing received yet, no alerts or input prompts left over.</summary>
        public static Servers Enter()
        {
            Servers servers = App.LoginToHall();
            App.Run(() => GameDataCenter.getMyUser() != null);
            foreach (Alert a in Alerts()) UnityEngine.Object.Destroy(a.gameObject);
            foreach (UnityEngine.Object a in UnityEngine.Object.FindObjectsOfType(typeof(AlertInput))) UnityEngine.Object.Destroy(((AlertInput)a).gameObject);
            App.Run(null, 2);
            servers.Game.ClearReceived();
            return servers;
        }
    }
}
