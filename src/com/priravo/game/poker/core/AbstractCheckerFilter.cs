/*
 * Builds a narrower checker by registering, from socChecker, the checker for each type listed in
 * checkTypes. Types that socChecker lacks are skipped, and a repeated type replaces the earlier
 * entry.
 */
namespace com.priravo.game.poker.core
{
	/// <summary>
	/// 类型过滤器  仅允许 checkTypes 中注册的牌面类型 
	/// 比如 在BaoDao规则中 任意类型的下会炸弹或打通  只能3带2规则 或者4带3规则吧
	/// 
	/// 
	/// </summary>
	public abstract class AbstractCheckerFilter:AbstractPokerTypeChecker
	{
		protected AbstractPokerTypeChecker socChecker;
		public AbstractCheckerFilter(AbstractPokerTypeChecker socChecker,int[] checkTypes){
			this.socChecker = socChecker;
			for(int i = 0,totalLen = checkTypes.Length;i<totalLen;i++){
				int pokerType = checkTypes[i];
				IPokerTypeChecker checker = socChecker.getChecker(pokerType);
				if(checker!=null){
					regChecker(checker);
				}
			}
		}
	}
}
