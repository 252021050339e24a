namespace com.priravo.game.ui.sound
{
	/// <summary>
	/// Sound tags of the table's own sounds.
	/// </summary>
	public enum TableSound
	{
		COMPARE_POKER_START = 4,
		KILL_ALL = 5,
	}
}
