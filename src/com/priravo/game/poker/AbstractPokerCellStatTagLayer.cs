/*
 * Abstract layer that keeps per-card tag marks on card cells in step with data events. Subclasses
 * wire the events in setEvent, which runs at Start and OnDestroy. They also draw or remove the
 * mark for one cell in update(cell, addMode, code). onDataChange and onDataRemove cast the event
 * code to short, find its cells with getCells and call update on each. Cells that register or
 * unregister directly are handled only when isAble accepts them.
 */
using UnityEngine;
using com.priravo.game.majiang;


namespace com.priravo.game.poker
{
	public abstract class AbstractPokerCellStatTagLayer :PokerCellStatShowLayer
	{
		[SerializeField]
		protected int[] tags;
		[SerializeField]
		protected string[] names;
		[SerializeField]
		protected InstancePool[] pool_0;
		[SerializeField]
		protected InstancePool[] pool_1;
		[SerializeField]
		protected InstancePool[] pool_2;
		[SerializeField]
		protected InstancePool[] pool_3;
		
		
		protected abstract void setEvent (bool b);
		protected abstract int statBit(int code);
		protected abstract void update (AbstractPokerCell cell, bool addMode, short code);
		//添加标志
		protected abstract void addFlag (AbstractPokerCell cell,int tagIndex,string tagName);
		
		protected AbstractPokerCellStatTagLayer ()
		{
		}
		
		private void Start ()
		{
			//注册消息的侦听事件
			setEvent(true);
		}
		
		private void OnDestroy(){
			setEvent(false);
		}
		
		//监听到增加的消息
		protected void onDataChange(int code){
			update(true,(short)code);
		}		
		//监听到移除的消息
		protected void onDataRemove(int code){
			update(false,(short)code);
		}
		
		//更新数据,数据增加或减少
		private void update(bool addMode,short[] pokers){
			
			//无数据不处理
			if(pokers==null){
				// A null array is ignored; each entry is otherwise processed as a single code.
				return;
			}
			for(int i=0,j=pokers.Length;i<j;i++){
				short code=pokers[i];
				update (addMode,code);
			}
		}		
		
		
		private void update(bool addMode,short code){
			//查询与i有关的牌数据
			AbstractPokerCell [] cells=getCells(code);
			// getCells may return null when no cell shows the code, in which case nothing happens.
			if(cells!=null){
				for(int i =0,j=cells.Length;i<j;i++){
					AbstractPokerCell cell=cells[i];
					update(cell,addMode,code);
				}
			}
		}
		

		
		protected void backPool(Transform tf){
			// Objects without an InstancePoolChild component are left untouched.
			InstancePoolChild ipc=tf.gameObject.GetComponent<InstancePoolChild>();
			if(ipc!=null){
				ipc.backPool();
			}
		}

		//收到行牌格注册消息
		public override void onReg (AbstractPokerCell cell,short code){
			// Cells rejected by isAble get no mark on register or unregister.
			if (isAble (cell)) {
				update (cell,true,code);			
			}
		}
		public override void onUnReg (AbstractPokerCell cell,short code){
			if (isAble (cell)) {
				update (cell,false,code);			
			}
		}
		
	}
}
