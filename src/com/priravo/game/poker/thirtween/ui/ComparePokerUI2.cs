/*
 * Drives one seat's comparison display for a three-part hand: three card rows of 3, 5 and 5 cards,
 * a type-name image, score text and digit images for each row, a total score, and markers for
 * inverted, hits and a gun animation. Callers fill it piece by piece: toReady shows backs or a
 * ready image, showPokserByIndex reveals one row, setPokerType and setScore label rows, and fire,
 * hit and showInverted add effects. toClear undoes all of these and is the only place the hit
 * counter resets, so it has to run between rounds for hit to start again from the first image.
 * Cards and types use row indexes 0 to 2, while setScore uses 0 for the total and 1 to 3 for rows.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween.core;
namespace com.priravo.game.poker.thirtween.ui
{
	public class ComparePokerUI2 : MonoBehaviour {
	
		[SerializeField]
		private PokerList[] pokerList;
		[SerializeField]
		private PokerList[] pokerBgList;
		[SerializeField]
		private Image dunImg1;
		[SerializeField]
		private Image dunImg2;
		[SerializeField]
		private Image dunImg3;
		[SerializeField]
		private Image pokerTypeName1;
		[SerializeField]
		private Image pokerTypeName2;
		[SerializeField]
		private Image pokerTypeName3;
		[SerializeField]
		private Text scoreTxt1;
		[SerializeField]
		private Text scoreTxt2;
		[SerializeField]
		private Text scoreTxt3;
		[SerializeField]
		private Text scoreTotalTxt;
		[SerializeField]
		private ImageString scoreImgStr1;
		[SerializeField]
		private ImageString scoreImgStr2;
		[SerializeField]
		private ImageString scoreImgStr3;
		[SerializeField]
		private ImageString scoreImgStrTotal;
		[SerializeField]
		private Sprite[] pokerTypeImgList;
		public UIDisplayTagSwitch pokerTypeShow;
		[SerializeField]
		private Image invertedImg;
		[SerializeField]
		private GunPlayer gplayer;
		[SerializeField]
		private Image[] hitImg;
		/// <summary>
		/// When set, setScore prefixes positive scores with a plus sign.
		/// </summary>
		[SerializeField]
		private bool showJiaHao;
		[SerializeField]
		private Image readyImg;
		
		[SerializeField]
		private UIDisplayTagSwitch gunFireEffect;

		[SerializeField]
		private GameObject specialEffect;
		
		/// <summary>
		/// Count of hit images already shown; hit advances it and only toClear resets it to zero.
		/// </summary>
		private int hitI = 0;

		/// <summary>
		/// Shows the gun player and plays direction dir; the handler added here removes itself and
		/// hides the player when play completes, and toClear removes it if play is cut short.
		/// </summary>
		public void fire(int dir){
			if(gplayer != null){
				gplayer.gameObject.SetActive(true);
				gplayer.onPlayComplet += gunPlayComplet;
				gplayer.play(dir);
			}
		}

		public void fireToEffect(int seatIndex)
		{
			if(gunFireEffect != null)
			{
				gunFireEffect.showTag(seatIndex);
			}
		}

		private void gunPlayComplet(){
			gplayer.onPlayComplet -= gunPlayComplet;
			gplayer.gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Reveals the next num hit images in order, stopping at the end of hitImg and dropping
		/// extra counts. With four images, hit(3) then hit(3) shows three and then only the fourth.
		/// </summary>
		public void hit(int num){
			for(;num>0;num--){
				if(hitI < hitImg.Length){
					hitImg[hitI].gameObject.SetActive(true);
					hitI ++;
				}
			}
		}
		
		/// <summary>
		/// An assigned readyImg takes priority: it is shown and no card backs are drawn.
		/// </summary>
		public void toReady () {
			if(readyImg != null){
				readyImg.gameObject.SetActive(true);
				return;
			}
	
			if(this.pokerList == null){
				return;
			}

			// Back rows are used only when exactly three exist; otherwise the face rows themselves
			// get the blank arrays.
			PokerList[] pls = null;
			if(pokerBgList != null && pokerBgList.Length == 3){
				pls = pokerBgList;
			}else{
				pls = this.pokerList;
			}

			// Row 0 gets a fresh 3-card array and rows 1 and 2 get 5-card arrays, each left at
			// default codes.
			for (int i = 0; i < 3; ++i) {
				short[] pokers = null;
				if(i == 0){
					pokers = new short[3];
				}else{
					pokers = new short[5];
				}

				PokerList pl = pls[i];
				if(pl != null){
					pl.setPokers(pokers);
				}
			}
		}

		public void showSpecialEffect(bool isShow)
		{
			if(specialEffect != null)
			{
				specialEffect.gameObject.SetActive(isShow);
			}
		}
		
		/// <summary>
		/// Returns the seat to empty: hides ready, type names, scores, inverted and hit markers,
		/// empties every row, detaches the gun handler and resets hitI.
		/// </summary>
		public void toClear() {
			if(readyImg != null){
				readyImg.gameObject.SetActive(false);
			}
			for (int i = 0; i < 3; ++i) {
				PokerList pl = pokerList[i];
				if(pl != null){
					pl.setPokers(null);
				}
				// Back rows are emptied only for indexes the array actually holds.
				if(pokerBgList != null && i < pokerBgList.Length){
					pokerBgList[i].setPokers(null);
				}
			}

			if(pokerTypeName1 != null)
			{
				pokerTypeName1.sprite = null;
				pokerTypeName1.gameObject.SetActive(false);
			}

			if(pokerTypeName2 != null)
			{
				pokerTypeName2.sprite = null;
				pokerTypeName2.gameObject.SetActive(false);
			}

			if(pokerTypeName3 != null)
			{
				pokerTypeName3.sprite = null;
				pokerTypeName3.gameObject.SetActive(false);
			}

			clearScore();

			if(this.invertedImg != null){
				this.invertedImg.gameObject.SetActive(false);
			}
			if(hitImg != null){
				int num = hitImg.Length;
				for(int i=0;i<num;++i){
					hitImg[i].gameObject.SetActive(false);
				}
			}
			if(gplayer != null){
				gplayer.gameObject.SetActive(false);
				gplayer.onPlayComplet -= gunPlayComplet;
			}
			hitI = 0;
		}

		/// <summary>
		/// Empties and hides both score forms, text and ImageString, for the total and each row,
		/// plus the row markers that setScore turns on.
		/// </summary>
		private void clearScore()
		{
			if(this.scoreTotalTxt != null){
				this.scoreTotalTxt.text = string.Empty;
				this.scoreTotalTxt.gameObject.SetActive(false);
			}

			if(scoreImgStrTotal != null)
			{
				scoreImgStrTotal.setValue(null);
				scoreImgStrTotal.gameObject.SetActive(false);
			}

			if(scoreTxt1 != null){
				scoreTxt1.text = string.Empty;
				scoreTxt1.gameObject.SetActive(false);
			}

			if(scoreImgStr1 != null)
			{
				this.scoreImgStr1.setValue(null);
				scoreImgStr1.gameObject.SetActive(false);
			}

			if(dunImg1 != null)
			{
				dunImg1.gameObject.SetActive(false);
			}

			if(scoreTxt2 != null){
				this.scoreTxt2.text = string.Empty;
				this.scoreTxt2.gameObject.SetActive(false);
			}

			if(scoreImgStr2 != null)
			{
				scoreImgStr2.setValue(null);
				scoreImgStr2.gameObject.SetActive(false);
			}

			if(dunImg2 != null)
			{
				dunImg2.gameObject.SetActive(false);
			}

			if(scoreTxt3 != null){
				scoreTxt3.text = string.Empty;
				this.scoreTxt3.gameObject.SetActive(false);
			}
			
			if(scoreImgStr3 != null)
			{
				this.scoreImgStr3.setValue(null);
				scoreImgStr3.gameObject.SetActive(false);
			}

			if(dunImg3 != null)
			{
				dunImg3.gameObject.SetActive(false);
			}
		}

		public void showInverted() {
			if(this.invertedImg != null){
				this.invertedImg.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Reveals one row, index 0 to 2, and empties the back row at the same index so only the
		/// face cards remain; it also hides the ready image set by toReady.
		/// </summary>
		public void showPokserByIndex(short[] pokers, int index) {
			if(readyImg != null){
				readyImg.gameObject.SetActive(false);
			}
			if(pokerList != null)
			{
				PokerList pl = pokerList[index];
				if (pl != null) {
					pl.setPokers(pokers);
				}
				if(pokerBgList != null && index < pokerBgList.Length){
					pokerBgList[index].setPokers(null);
				}
			}
		}
			
		public void setPokerType(int pokerType, int index) {
			// 131070 has bits 1 to 16 set, so a code of 0 or 1, or one with only higher bits,
			// draws nothing.
			if((pokerType & 131070) > 0){
				Sprite pokerTypeImg = null;
				// Both lookups below use this converted value, built with the 1-based row
				// position, not the raw pokerType.
				int pokType= ThirtweenPokerType.pokerTypeChange(pokerType,index+1);
				// A missing sprite or label leaves that row's label hidden.
				if(index == 0){
					pokerTypeImg = getPokerTypeImg(pokType);
					if(pokerTypeImg != null && pokerTypeName1 != null){
						pokerTypeName1.gameObject.SetActive(true);
						pokerTypeName1.sprite = pokerTypeImg;
					}
				}else if(index == 1){
					pokerTypeImg = getPokerTypeImg(pokType);
					if(pokerTypeImg != null && pokerTypeName2 != null){
						pokerTypeName2.gameObject.SetActive(true);
						pokerTypeName2.sprite = pokerTypeImg;	
					}
				}else if(index == 2){
					pokerTypeImg = getPokerTypeImg(pokType);
					if(pokerTypeImg != null && pokerTypeName3 != null){
						pokerTypeName3.gameObject.SetActive(true);
						pokerTypeName3.sprite = pokerTypeImg;	
					}
				}
				
				// The shared tag switch is updated for any index, including ones outside 0 to 2.
				if(pokerTypeShow != null)
				{
					pokerTypeShow.showTag(getPokerType(pokType));
				}
			}
		}

		/// <summary>
		/// Folds related codes onto one tag for pokerTypeShow: 514, 516 and 256 all give 512, while
		/// any unlisted code is returned unchanged, so 32 stays 32.
		/// </summary>
		private int getPokerType(int type)
		{
			switch (type) 
			{
			case 2:
			   return 4;		
			case 8:
				return 16;
			case 64:
				return 128;
			case 514:
			case 516:
			case 256:
				return 512;
			case 1024:
			case 1025:
			case 2064:
			case 2080:
				return 2048;
			case 32770:
			case 32772:
			case 16384:
				return 32768;
			default:
				return type;
			}
		}

		/// <summary>
		/// index 0 is the total and 1 to 3 are rows, one higher than the row indexes of
		/// setPokerType; other indexes are ignored.
		/// </summary>
		public void setScore(int num, int index) {
			string scoreStr = num.ToString();
			// Only positive values get the sign: 5 gives +5, 0 stays 0, and -3 keeps the minus
			// from ToString.
			if(showJiaHao && num>0){
				scoreStr = "+" + scoreStr;
			}
			if(index == 0) {
				if(this.scoreTotalTxt != null) {
					this.scoreTotalTxt.gameObject.SetActive(true);
					this.scoreTotalTxt.text = scoreStr;
				}
				if(scoreImgStrTotal != null)
				{
					scoreImgStrTotal.gameObject.SetActive(true);
					scoreImgStrTotal.setValue(scoreStr);
				}
			} else if(index == 1) {
				if(scoreTxt1 != null) {
					scoreTxt1.gameObject.SetActive(true);
					scoreTxt1.text = scoreStr;
				}

				if(scoreImgStr1 != null)
				{
					scoreImgStr1.gameObject.SetActive(true);
					this.scoreImgStr1.setValue(scoreStr);
				}

				if(dunImg1 != null)
				{
					dunImg1.gameObject.SetActive(true);
				}

			} else if(index == 2) {
				if(this.scoreTxt2 != null) {
					this.scoreTxt2.gameObject.SetActive(true);
					this.scoreTxt2.text = scoreStr;
				}

				if(scoreImgStr2 != null)
				{
					scoreImgStr2.gameObject.SetActive(true);
					this.scoreImgStr2.setValue(scoreStr);
				}

				if(dunImg2 != null)
				{
					dunImg2.gameObject.SetActive(true);
				}
			} else if(index == 3) {
				if(scoreTxt3 != null) {
					scoreTxt3.gameObject.SetActive(true);
					this.scoreTxt3.text = scoreStr;
				}
				

				if(scoreImgStr3 != null)
				{
					scoreImgStr3.gameObject.SetActive(true);
					this.scoreImgStr3.setValue(scoreStr);
				}

				if(dunImg3 != null)
				{
					dunImg3.gameObject.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Maps a converted code to a sprite slot, several codes sharing one slot (2 and 4 both use
		/// slot 0); unknown codes return null, which setPokerType treats as no label.
		/// </summary>
		private Sprite getPokerTypeImg(int types)
		{
			switch (types) {
			case 2:
			case 4:
				return pokerTypeImgList[0];
				
			case 8:
			case 16:
				return pokerTypeImgList[1];
				
			case 32:
				return pokerTypeImgList[2];
				
			case 64:
			case 128:
				return pokerTypeImgList[3];
				
			case 512:
			case 514:
			case 516:
			case 256:
				return pokerTypeImgList[4];
				
			case 1024:
			case 2048:
				return pokerTypeImgList[5];
				
			case 4096:
				return pokerTypeImgList[6];
				
			case 8192:
				return pokerTypeImgList[7];
				
			case 32768:
			case 32770:
			case 32772:
			case 16384:
				return pokerTypeImgList[8];
				
			case 65:
				return pokerTypeImgList[9];
				
			case 4097:
				return pokerTypeImgList[10];
				
			case 8193:
				return pokerTypeImgList[11];
				
			case 32769:
				return pokerTypeImgList[12];
			default:
				return null;
			}
		}
		
		/// <summary>
		/// Hides labels, scores and the inverted image, but leaves card rows and hit images as they
		/// are.
		/// </summary>
		void OnDestroy()
		{
			if(this.pokerTypeName1 != null){
				this.pokerTypeName1.gameObject.SetActive(false);
			}
			if(this.pokerTypeName2 != null){
				this.pokerTypeName2.gameObject.SetActive(false);
			}
			if(this.pokerTypeName3 != null){
				this.pokerTypeName3.gameObject.SetActive(false);
			}
			clearScore();
			if(this.invertedImg != null){
				this.invertedImg.gameObject.SetActive(false);
			}
		}
	}
}
