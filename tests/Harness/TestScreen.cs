using com.priravo.game.poker;
using com.priravo.game.poker.ui;
using Example;
using UnityEngine;

namespace Tests.Harness
{
    /// <summary>A developer test screen's objects under one root, removed with its notices after each test.</summary>
    public abstract class TestScreen : IDisposable
    {
        protected readonly GameObject root = new GameObject("screen");

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(root);
            foreach (InfoPop p in UnityEngine.Object.FindObjectsOfType<InfoPop>()) UnityEngine.Object.DestroyImmediate(p.gameObject);
        }

        /// <summary>A card list with the cell it draws with, as the scene sets it.</summary>
        protected T List<T>(string name) where T : Component
        {
            var cell = LoginScene.Child(root, "cell");
            cell.AddComponent<RectTransform>();
            cell.AddComponent<OneImagePokerCell>();
            var list = LoginScene.Child(root, name).AddComponent<T>();
            LoginScene.Set(list, list is PokerTypeList ? "pokerTypeShowItem" : "pokerCell", cell);
            return list;
        }
    }
}
