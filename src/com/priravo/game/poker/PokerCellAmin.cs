/*
 * Card cell like PokerCell that animates a flip when the code changes from 0 to a nonzero code.
 * The flip shows the old sprite, scales X to 0 over half of roteTime, swaps to the new sprite,
 * then scales back to full. If the object is inactive at that moment, the flip is marked in
 * needAniming and started from OnEnable. Any other code change swaps the sprite at once.
 */
using com.priravo.game.poker.core;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 扑克单元格
    /// 索引图和明牌选择
    /// </summary>
    public class PokerCellAmin : OneImagePokerCell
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
        /// 翻牌时间
        /// </summary>
        [SerializeField]
        private float roteTime = 0.5f;

        /// <summary>
        /// 图片内容
        /// </summary>
        [SerializeField]
        private Image cell;

        /// <summary>
        /// 上一个扑克代码
        /// </summary>
        private short lastCode;

        /// <summary>
        /// 在翻牌中
        /// </summary>
        private bool playing;

        /// <summary>
        /// 动画协程
        /// </summary>
        private Coroutine animCor;

        /// <summary>
        /// 用于对象休眠之后补偿动画
        /// </summary>
        private bool needAniming;

        /// <summary>
        /// 设定扑克代码
        /// </summary>
        /// <param name="code"></param>
        public override void setPokerCode(short code)
        {
            // The old code is read before the base call overwrites it, so the flip can show the
            // previous face first.
            this.lastCode = this.getPokerCode();
            base.setPokerCode(code);

            //只有在无牌到有牌的时候触发动画
            if (this.lastCode == 0 && code != 0)
            {
                this.setAnimFanPai();
            }
            else
            {
                // A direct sprite swap also cancels any flip still waiting for OnEnable.
                needAniming = false;
                this.setSprite(this.getPokerCode());
            }
        }

        /// <summary>
        /// 设定图片
        /// </summary>
        /// <param name="code"></param>
        private void setSprite(short code)
        {
            // Same mapping as PokerCell: 0 shows the closed sprite, 14, 15 and 16 show sprites 52,
            // 53 and 54, and other values use value-1+(3-style)*13.
            short value = Poker.getPokerValue(code);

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
                    this.cell.sprite = this.pockers[value - 1 + (3 - style) * 13];
                }
            }
        }

        /// <summary>
        /// 显示的时候开始翻牌
        /// 如果有动画就不需要开始翻牌
        /// </summary>
        private void OnEnable()
        {
            // A flip was requested while the object was inactive, so it is played now.
            if(this.needAniming)
            {
                this.needAniming = false;
                this.setAnimFanPai();
            }
        }

        /// <summary>
        /// 设定动画翻牌
        /// </summary>
        private void setAnimFanPai()
        {
            // A new flip stops the previous coroutine and starts over from the beginning.
            if (this.animCor != null)
            {
                this.StopCoroutine(this.animCor);
            }

            // StartCoroutine needs an active object, so when the object is inactive the flip is
            // only flagged for OnEnable.
            if (this.gameObject != null && this.gameObject.activeInHierarchy)
            {
                this.needAniming = false;
                this.animCor = this.StartCoroutine(this.animing());
            }
            else
            {
                this.needAniming = true;
            }
        }

        /// <summary>
        /// 翻牌动画
        /// </summary>
        /// <returns></returns>
        private IEnumerator animing()
        {
            this.playing = true;
            this.setSprite(this.lastCode);
            // Each half takes half the time. Example: roteTime 0.5 gives 0.25 s to fold and 0.25 s
            // to unfold.
            float sec = this.roteTime / 2;

            //竖直放平
            if (this.transform != null)
            {
                // Reset to full scale so the fold always starts from 1.
                this.transform.localScale = Vector3.one;
                // Scaling X to 0 turns the card edge-on, which hides the moment the face is
                // swapped.
                this.transform.DOScale(new Vector3(0, 1, 1), sec);
                yield return new WaitForSeconds(sec);
            }

            this.setSprite(this.getPokerCode());

            //翻牌过程
            if (this.transform != null)
            {
                this.transform.DOScale(Vector3.one, sec);
                yield return new WaitForSeconds(sec);
            }

            this.playing = false;
        }
    }
}
