/*
 * Card cell that picks its sprite from the card code. A value of 0 shows the closed sprite, values
 * 14, 15 and 16 use the last three sprites, and every other value is indexed by value and style.
 */
using com.priravo.game.poker.core;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 扑克单元格
    /// 索引图和明牌选择
    /// </summary>
    public class PokerCell : OneImagePokerCell
    {
        /// <summary>
        /// 所有的扑克图片
        /// </summary>
        [SerializeField]
        private Sprite[] pockers;

        /// <summary>
        /// 关闭图片
        /// </summary>
        [SerializeField]
        private Sprite closePoker;

        /// <summary>
        /// 图片内容
        /// </summary>
        [SerializeField]
        private Image cell;

        /// <summary>
        /// 设定扑克代码
        /// </summary>
        /// <param name="code"></param>
        public override void setPokerCode(short code)
        {
            base.setPokerCode(code);
            short value = Poker.getPokerValue(code);

            // A value of 0 means a closed card.
            if (value == 0)
            {
                this.cell.sprite = this.closePoker;
            }
            else
            {
                short style = Poker.getPokerStyle(code);

                if (value == 14)
                {
                    this.cell.sprite = this.pockers[52];
                }
                else if (value == 15)
                {
                    this.cell.sprite = this.pockers[53];
                }
                else if (value == 16)
                {
                    this.cell.sprite = this.pockers[54];
                }
                else
                {
                    // Sprites are grouped in runs of 13 per style, with style 3 first. Example:
                    // value 1, style 3 gives index 0; value 13, style 0 gives 12+39=51. The array
                    // needs indexes 0 to 54, and style must be 0 to 3.
                    this.cell.sprite = this.pockers[value - 1 + (3 - style) * 13];
                }
            }
        }
    }
}
