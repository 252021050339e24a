namespace com.priravo.game.poker.thirtween.core
{
	public class ThirtweenInputPosType
	{
		/// <summary>Every row is complete (PosState 1|2|4).</summary>
		public const int POS_START = 7;
	}
}
