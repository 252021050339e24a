/*
 * Shows the per-colour colorOpenTotals values. The texts start empty, and each game-data change
 * from RouletteGameControler writes RouletteModel.gameData.colorOpenTotals into them in order.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.roulette
{
    public class ColorTotalNote : MonoBehaviour
    {
        [SerializeField]
        private Text[] texts;
        void Start()
        {
            reset();
            RouletteGameControler.Instance.onGameDataChange += onGameDataChange;
        }

        void OnDestroy()
        {
            RouletteGameControler.Instance.onGameDataChange -= onGameDataChange;
        }

        private void onGameDataChange()
        {
            setColorArr(RouletteModel.gameData.colorOpenTotals);
        }

        private void reset()
        {
            for (int i = 0, len = texts.Length; i < len; i++)
            {
                texts[i].text = string.Empty;
            }
        }

        public void setColorArr(int[] datas)
        {
            if (datas != null)
            {
                // Only the shorter length is filled, so extra texts keep their old content; a null
                // array changes nothing.
                for (int i = 0, len = Math.Min(datas.Length, texts.Length); i < len; i++ )
                {
                    texts[i].text = datas[i] + "";
                }
            }
        }
    }
}
