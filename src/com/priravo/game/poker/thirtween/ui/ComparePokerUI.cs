/*
 * Drives one seat's display on a hand-comparison screen: three card rows (row 0 has three cards,
 * rows 1 and 2 have five), a hand-type name image and score for each row, a total score, a gunshot
 * animation, hit markers and ready/inverted images. Callers fill the seat row by row through
 * showPokserByIndex, setPokerType and setScore, and reset it with toClear so the same object can
 * show another player. setPokerType turns a raw type code into a row sprite and a tag on a shared
 * type banner, and a coroutine resets that banner after laterClearTypeTime seconds. hitI is the
 * state that hit and toClear share.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.priravo.game.poker.thirtween.core;

namespace com.priravo.game.poker.thirtween.ui
{
    /// <summary>
    /// 用于展示牌局比较的玩家的UI。可以复用 
    /// </summary>
    public class ComparePokerUI : MonoBehaviour
    {
        /// <summary>
        /// Its only effect is that toReady writes a log line.
        /// </summary>
        public bool testMode = false;
    	/// <summary>
    	/// Indexed by row 0 to 2; toClear reads the first three entries without checking the
    	/// length, so at least three are needed.
    	/// </summary>
    	[SerializeField] private PokerList[] pokerList;
        /// <summary>
        /// toReady writes its placeholder rows here only when this has exactly three entries;
        /// otherwise it writes them into pokerList.
        /// </summary>
        [SerializeField] private PokerList[] pokerBgList;
        [SerializeField] private Image dunImg1;
        [SerializeField] private Image dunImg2;
        [SerializeField] private Image dunImg3;
        [SerializeField] private Image pokerTypeName1;
        [SerializeField] private Image pokerTypeName2;
        [SerializeField] private Image pokerTypeName3;
        [SerializeField] private Text scoreTxt1;
        [SerializeField] private Text scoreTxt2;
        [SerializeField] private Text scoreTxt3;
        [SerializeField] private Text scoreTotalTxt;
        [SerializeField] private ImageString scoreImgStr1;
        [SerializeField] private ImageString scoreImgStr2;
        [SerializeField] private ImageString scoreImgStr3;
        [SerializeField] private ImageString scoreImgStrTotal;
        /// <summary>
        /// Needs at least 13 sprites, because getPokerTypeImg indexes up to slot 12.
        /// </summary>
        [SerializeField] private Sprite[] pokerTypeImgList;
        public UIDisplayTagSwitch pokerTypeShow;
        [SerializeField] private Image invertedImg;
        [SerializeField] private GunPlayer gplayer;
        /// <summary>
        /// hit turns these on in array order, starting at hitI.
        /// </summary>
        [SerializeField] private Image[] hitImg;//枪击记录
        /// <summary>
        /// When true, setScore puts "+" in front of positive scores.
        /// </summary>
        [SerializeField] private bool showJiaHao = false;
        [SerializeField] private Image readyImg;
        [SerializeField] private UIDisplayTagSwitch gunFireEffect;
        [SerializeField] private GameObject specialEffect;
        /// <summary>
        /// When true, showPokserByIndex first sets a zero-filled array of the same length and then
        /// sets the real cards.
        /// </summary>
        [SerializeField] private bool fanPaiMode;
        /// <summary>
        /// Base banner position taken in Awake; setPokerType adds a per-row offset from typeLocs to
        /// it.
        /// </summary>
        public Vector3 typeShowInitLoc;
        /// <summary>
        /// Delay in seconds before the banner resets to tag 0; a value of zero or less leaves the
        /// banner showing.
        /// </summary>
        public float laterClearTypeTime;
        public RectTransform standLoc;
        
        /// <summary>
        /// Banner offsets by row index: row 0 is raised by 50 and row 2 lowered by 50. They are
        /// used only when fixTypeLoc is false.
        /// </summary>
        private Vector3[] typeLocs = new Vector3[]{new Vector3(0,50),new Vector3(0,0),new Vector3(0,-50),new Vector3(0,0)};

        public bool fixTypeLoc = true;

        /// <summary>
        /// Index of the next hit marker to light. Only toClear resets it.
        /// </summary>
        private int hitI = 0;

        /// <summary>
        /// Handle of the pending banner reset, so a new type display can cancel it.
        /// </summary>
        private Coroutine typeClearCor;

        /// <summary>
        /// Stores the banner's position before any offset is applied, so repeated setPokerType
        /// calls add an offset to the base instead of stacking offsets.
        /// </summary>
        void Awake()
        {
            if(pokerTypeShow != null){
                typeShowInitLoc = pokerTypeShow.transform.localPosition;
            }
        }
        
        /// <summary>
        /// Shows the gun, attaches gunPlayComplet and passes dir to play. The handler is added
        /// again on every call and removes itself when the gun finishes.
        /// </summary>
        public void fire(int dir)
        {
            if(gplayer != null)
            {
                gplayer.gameObject.SetActive(true);
				gplayer.onPlayComplet += gunPlayComplet;
                gplayer.play(dir);
            }
        }

        /// <summary>
        /// Shows the tag numbered seatIndex on the fire effect, if one is assigned.
        /// </summary>
        public void fireToEffect(int seatIndex){
            if (gunFireEffect != null)
            {
                gunFireEffect.showTag(seatIndex);
            }
        }

        /// <summary>
        /// Detaches itself and hides the gun, so the next fire call attaches the handler once
        /// again.
        /// </summary>
        private void gunPlayComplet(){
            gplayer.onPlayComplet -= gunPlayComplet;
            gplayer.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Lights num markers from hitI onward, and calls past the end of hitImg are ignored.
        /// Example: with 5 markers and hitI at 3, hit(4) lights markers 3 and 4 and leaves hitI at
        /// 5. A num of zero or less does nothing.
        /// </summary>
        public void hit(int num)
        {
            for(;num > 0;num--)
            {
                if(hitI < hitImg.Length)
                {
                    hitImg[hitI].gameObject.SetActive(true);
                    hitI++;
                }
            }
        }

        /// <summary>
        /// If readyImg is assigned, it is shown. Otherwise every row gets a zero-filled card array
        /// of its row size: 3 cards for row 0 and 5 for rows 1 and 2.
        /// </summary>
        public void toReady(){
            
            if(testMode){
                GLog.log("test");
            }
            if(readyImg != null){
                readyImg.gameObject.SetActive(true);
            }else{
                if(pokerList == null){
                    return;
                }
                PokerList[] pls;
                // The fallback to pokerList reads pls[0] to pls[2], so that array must also have
                // three entries.
                if(pokerBgList != null && pokerBgList.Length == 3){
                    pls = pokerBgList;
                }else{
                    pls = pokerList;
                }
                int i = 0;
                short[] pokers = null;
                PokerList pl = null;
                for (; i < 3;i++){
                    if(i == 0){
                        pokers = new short[3];
                    }else{
                        pokers = new short[5];
                    }
                    pl = pls[i];
                    if (pl != null){
                        pl.setPokers(pokers);
                    }
                }
            }
        }

        public void showSpecialEffect(bool isShow){
            if(specialEffect != null){
                specialEffect.gameObject.SetActive(isShow);
            }
        }
        
        /// <summary>
        /// Resets the seat for reuse by emptying the card and background rows and hiding the type
        /// names, scores, inverted image, hit markers and gun. hitI goes back to 0 so the next hit
        /// starts at the first marker. A pending banner reset is not stopped.
        /// </summary>
        public void toClear()
        {
            if(readyImg != null){
                readyImg.gameObject.SetActive(false);
            }
            int i = 0;
            PokerList pl = null;
            for (; i < 3;i++){
                pl = pokerList[i];
                if (pl != null){
                    pl.setPokers(null);
                }
                // Background rows are checked against the length but not for null.
                if(pokerBgList != null && i < pokerBgList.Length ){
                    pokerBgList[i].setPokers(null);
                }
            }
            if (pokerTypeName1 != null){
                pokerTypeName1.sprite = null;
                pokerTypeName1.gameObject.SetActive(false);
            }
            if (pokerTypeName2 != null){
                pokerTypeName2.sprite = null;
                pokerTypeName2.gameObject.SetActive(false);
            }
            if (pokerTypeName3 != null){
                pokerTypeName3.sprite = null;
                pokerTypeName3.gameObject.SetActive(false);
            }
            clearScore();
            if(invertedImg != null){
                invertedImg.gameObject.SetActive(false);
            }
            if(hitImg != null){
                int count = hitImg.Length;
                for (i = 0; i < count;i++)
                {
                    hitImg[i].gameObject.SetActive(false);
                }
            }
            if(gplayer != null)
            {
                gplayer.gameObject.SetActive(false);
                // Removes the handler as well, in case the gun was cleared before it finished, so
                // a later fire call does not attach it a second time.
                gplayer.onPlayComplet -= gunPlayComplet;
            }
            hitI = 0;
        }

        /// <summary>
        /// Empties and hides the total score and, for each row, the text, the image string and the
        /// dun image. It is shared by toClear and OnDestroy.
        /// </summary>
        private void clearScore(){
            
            if (scoreTotalTxt != null){
                scoreTotalTxt.text = string.Empty;
                scoreTotalTxt.gameObject.SetActive(false);
            }
            if (scoreImgStrTotal != null){
                scoreImgStrTotal.setValue(null);
                scoreImgStrTotal.gameObject.SetActive(false);
            }
            if (scoreTxt1 != null){
                scoreTxt1.text = string.Empty;
                scoreTxt1.gameObject.SetActive(false);
            }
            if (scoreImgStr1 != null){
                scoreImgStr1.setValue(null);
                scoreImgStr1.gameObject.SetActive(false);
            }
            if (dunImg1 != null){
                dunImg1.gameObject.SetActive(false);
            }
            if (scoreTxt2 != null){
                scoreTxt2.text = string.Empty;
                scoreTxt2.gameObject.SetActive(false);
            }
            if (scoreImgStr2 != null){
                scoreImgStr2.setValue(null);
                scoreImgStr2.gameObject.SetActive(false);
            }
            if (dunImg2 != null){
                dunImg2.gameObject.SetActive(false);
            }
            if (scoreTxt3 != null){
                scoreTxt3.text = string.Empty;
                scoreTxt3.gameObject.SetActive(false);
            }
            if (scoreImgStr3 != null){
                scoreImgStr3.setValue(null);
                scoreImgStr3.gameObject.SetActive(false);
            }
            if (dunImg3 != null){
                dunImg3.gameObject.SetActive(false);
            }
        }

        public void showInverted(){
            if(invertedImg != null){
                invertedImg.gameObject.SetActive(true);
            }
        }
        
        /// <summary>
        /// index is the 0-based row. The method hides the ready image, sets the row's cards (null
        /// is passed through to setPokers) and clears the matching background row so the toReady
        /// placeholder no longer shows.
        /// </summary>
        public void showPokserByIndex(short[] pokers ,int index)
        {
            if(readyImg != null){
                readyImg.gameObject.SetActive(false);
            }
            if(pokerList != null){
                PokerList pl = pokerList[index];
                    if (pl != null){
                        if (fanPaiMode && pokers != null)
                        {
                            // Example: with five cards, the row first gets a zero-filled short[5]
                            // and then the real values.
                            pl.setPokers(new short[pokers.Length]);
                        }
                        pl.setPokers(pokers);
                    }
                if (pokerBgList != null && index < pokerBgList.Length)
                {
                    pokerBgList[index].setPokers(null);
                }
            }
        }
        
        /// <summary>
        /// index is the 0-based row. pokerTypeChange receives the 1-based row number, and its
        /// result picks that row's sprite and, through getPokerType, the banner tag. It then
        /// schedules the banner reset.
        /// </summary>
        public void setPokerType(int pokerType , int index)
        {
            // 131070 has every bit from 2 through 65536 set, so codes 0 and 1 skip all display
            // work.
            if((pokerType & 131070) > 0)
            {
                int pokerTyeNew = ThirtweenPokerType.pokerTypeChange(pokerType, index + 1);
                if(index == 0)
                {
                    Sprite spr = getPokerTypeImg(pokerTyeNew);
                    if (spr != null && pokerTypeName1 != null){
                        pokerTypeName1.gameObject.SetActive(true);
                        pokerTypeName1.sprite = spr;
                    }
                }else if(index == 1)
                {
                    Sprite spr = getPokerTypeImg(pokerTyeNew);
                    if (spr != null && pokerTypeName2 != null){
                        pokerTypeName2.gameObject.SetActive(true);
                        pokerTypeName2.sprite = spr;
                    }
                }else if(index == 2)
                {
                    Sprite spr = getPokerTypeImg(pokerTyeNew);
                    if (spr != null && pokerTypeName3 != null){
                        pokerTypeName3.gameObject.SetActive(true);
                        pokerTypeName3.sprite = spr;
                    }
                }

                if(pokerTypeShow != null){
                    pokerTypeShow.showTag(getPokerType(pokerTyeNew));
                    checkClearType();
                    // Example: with fixTypeLoc false and index 0, the banner moves to
                    // typeShowInitLoc plus (0, 50).
                    if(fixTypeLoc == false && typeLocs != null && typeLocs.Length > index){
                        pokerTypeShow.transform.localPosition = typeLocs [index] + typeShowInitLoc;
                    }
                }
            }
        }

        /// <summary>
        /// Stops any pending reset so the timer restarts from the latest type display. Unity cannot
        /// start a coroutine on an inactive object, which is why the activeInHierarchy check comes
        /// before StartCoroutine.
        /// </summary>
        private void checkClearType(){
            
            if(typeClearCor != null){
                StopCoroutine(typeClearCor);
            }
            if(laterClearTypeTime > 0 && gameObject.activeInHierarchy){
                typeClearCor = StartCoroutine(clearTypeShow());
            }
        }

        /// <summary>
        /// Waits the delay, sets the banner to tag 0 and drops the handle, so checkClearType does
        /// not stop a coroutine that has already finished.
        /// </summary>
        IEnumerator clearTypeShow()
        {
            yield return new WaitForSeconds(laterClearTypeTime);
            if(pokerTypeShow){
                pokerTypeShow.showTag(0);
            }
            typeClearCor = null;
        }
        
        /// <summary>
        /// Folds several codes into one banner tag. For example, 514, 516 and 256 all show 512,
        /// while any code not listed passes through unchanged.
        /// </summary>
        private int getPokerType(int type)
        {
            switch(type)
            {
                case 2: return 4;
                case 8: return 16;
                case 64: return 128;
                case 514:
                case 516:
                case 256: return 512;
                case 1024:
                case 1025:
                case 2064:
                case 2080: return 2048;
                case 32770:
                case 32772:
                case 16384: return 32768;
                default: return type;
            }
        }
        
        /// <summary>
        /// Here index 0 is the total and 1 to 3 are the rows, unlike the 0-based rows used
        /// elsewhere. Examples: 5 with showJiaHao gives "+5", and -3 gives "-3". Other index values
        /// change nothing.
        /// </summary>
        public void setScore(int num,int index)
        {
            string str = num.ToString();
            if(showJiaHao && num > 0){
                str = "+" + str;
            }
            if(index == 0)
            {
                if (scoreTotalTxt != null){
                    scoreTotalTxt.gameObject.SetActive(true);
                    scoreTotalTxt.text = str;
                }
                if (scoreImgStrTotal != null){
                    scoreImgStrTotal.gameObject.SetActive(true);
                    scoreImgStrTotal.setValue(str);
                }
            }
            else if(index == 1)
            {
                if (scoreTxt1 != null){
                    scoreTxt1.gameObject.SetActive(true);
                    scoreTxt1.text = str;
                }
                if (scoreImgStr1 != null){
                    scoreImgStr1.gameObject.SetActive(true);
                    scoreImgStr1.setValue(str);
                }
                if (dunImg1 != null){
                    dunImg1.gameObject.SetActive(true);
                }
            }
            else if (index == 2)
            {
                if (scoreTxt2 != null){
                    scoreTxt2.gameObject.SetActive(true);
                    scoreTxt2.text = str;
                }
                if (scoreImgStr2 != null){
                    scoreImgStr2.gameObject.SetActive(true);
                    scoreImgStr2.setValue(str);
                }
                if (dunImg2 != null){
                    dunImg2.gameObject.SetActive(true);
                }
            }
            else if (index == 3)
            {
                if (scoreTxt3 != null){
                    scoreTxt3.gameObject.SetActive(true);
                    scoreTxt3.text = str;
                }
                if (scoreImgStr3 != null){
                    scoreImgStr3.gameObject.SetActive(true);
                    scoreImgStr3.setValue(str);
                }
                if (dunImg3 != null){
                    dunImg3.gameObject.SetActive(true);
                }
            }
        }
        
        /// <summary>
        /// Maps a code to sprite slot 0 to 12, with some codes sharing a slot. Unknown codes return
        /// null, and setPokerType then leaves the row's name image as it was.
        /// </summary>
        private Sprite getPokerTypeImg(int types )
        {
            switch(types)
            {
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
                default: return null;
            }
        }
        
        /// <summary>
        /// Hides the type names, scores and inverted image, but leaves the card rows and hit
        /// markers as they are.
        /// </summary>
        void OnDestroy(){
            if (pokerTypeName1 != null){
                pokerTypeName1.gameObject.SetActive(false);
            }
            if (pokerTypeName2 != null){
                pokerTypeName2.gameObject.SetActive(false);
            }
            if (pokerTypeName3 != null){
                pokerTypeName3.gameObject.SetActive(false);
            }
            clearScore();
            if(invertedImg != null){
                invertedImg.gameObject.SetActive(false);
            }
        }
    }
}
