/*
 * Base for one pooled card cell that stores its card code and forwards press, click and release to
 * UIPokerSelectCenter. When enableSelectSameHightLight is set, the cell listens to
 * UIPokerSelectCenter.onPokerDown and highlights itself if the pressed card matches its own.
 * Matching compares the codes from Poker.getClearPokerCode. The listener is attached at Start and
 * on pool reuse, and detached on return and destroy. backPool also resets the stat display and
 * interactability.
 */
using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.poker
{
	public abstract class AbstractPokerCell :PokerCellInstancePoolChild
	{
		public int statLayerMask;
		public int statLayerOrientation;
		[SerializeField]
		private bool enableSelectSameHightLight=false;
		public abstract void setSize(float width,float height);
		public abstract void setInteractable(bool interactable);
		public abstract bool getInteractable();
		public abstract void setHightLight(bool interactable);
		public abstract bool getHightLight();

		/// <summary>
		/// -1 until setPokerCode assigns a card.
		/// </summary>
		public short pokerCode=-1;
		protected AbstractPokerCell ()
		{
		}
		
		
		private void Start(){
			init ();
		}
		
		//销毁时
		private void OnDestroy (){
			
			//clear event
			clear();
		}
		
		protected virtual void init(){
			addClickSameEvent(true);
		}
		protected virtual void clear(){
			addClickSameEvent(false);
		}

		/// <summary>
		/// Pooled cells subscribe on reuse and unsubscribe on return, as well as at Start and
		/// destroy; a repeated subscribe keeps a single handler.
		/// </summary>
		protected override void onAddBefore ()
		{
			addClickSameEvent (true);
			base.onAddBefore ();
		}

		protected override void onBackBefore ()
		{
			base.onBackBefore ();
			addClickSameEvent (false);
		}



		private void addClickSameEvent(bool add){
			// The flag is read on each call, so cells with it off never subscribe.
			if(enableSelectSameHightLight){
				if (add) {
					UIPokerSelectCenter.onPokerDown-=onPokerDown;
					UIPokerSelectCenter.onPokerDown+=onPokerDown;
				} else {
					UIPokerSelectCenter.onPokerDown-=onPokerDown;
				}
			}

		}
		private void onPokerDown(short code){
			// Code 0, or any card with another clear code, clears this cell's highlight.
			if (code != 0) {
				// Clear codes are compared instead of raw codes, so different codes that map to
				// the same clear code both light up.
				short clearCode=Poker.getClearPokerCode(code);
				short myClearCode=Poker.getClearPokerCode(getPokerCode());
				if (clearCode == myClearCode) {
					setHightLight (true);
					return;
				} 
			}

			setHightLight (false);
		}

		public virtual void setPokerCode (short code)
		{
			pokerCode = code;
		}

		public short getPokerCode ()
		{
			return pokerCode;
		}

		public virtual Transform getStatContianer(){
			return null;
		}
		
		public virtual bool resetStat(){
			return true;
		}

		public override bool backPool ()
		{
			// Resets only when the base pool accepts the cell back, and returns the base result.
			if (base.backPool ()) {
				resetStat();
				setInteractable(true);
				return true;
			}
			return false;
		}
		public void onClick(){
			UIPokerSelectCenter.ClickPoker(getPokerCode());
		}
		public void onDown(){
			UIPokerSelectCenter.DownPoker(getPokerCode());
		}
		public void onUp(){
			UIPokerSelectCenter.UpPoker();
		}

	}
}
