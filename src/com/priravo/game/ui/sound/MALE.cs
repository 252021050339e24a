namespace com.priravo.game.ui.sound
{
	/// <summary>
	/// MsgUserInfo.getSex value of a boy (a girl is 0).
	/// </summary>
	public enum MALE
	{
		Male = 1,
	}
}
