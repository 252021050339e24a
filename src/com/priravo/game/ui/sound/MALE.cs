namespace com.priravo.game.ui.sound
{
	/// <summary>
	/// The sex values of MsgUserInfo.getSex().
	/// </summary>
	public enum MALE
	{
		Female = 0,
		Male = 1
	}
}
