namespace com.priravo.game.poker.thirtween.core
{
	/// <summary>
	/// The sorter setting 3 switches to (ThirtweenCheckerSwitch).
	/// </summary>
	public class ThirtweenSorterByPower : ThirtweenSorter
	{
		public ThirtweenSorterByPower(short minPoker, bool desc) : base(minPoker, desc)
		{
		}
	}
}
