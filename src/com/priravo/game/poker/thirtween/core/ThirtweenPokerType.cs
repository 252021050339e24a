using System.Collections.Generic;

namespace com.priravo.game.poker.thirtween.core
{
	public class ThirtweenPokerType
	{
		private static readonly Dictionary<int, int> scores = new Dictionary<int, int>
		{
			{65, 3}, {4097, 2}, {8192, 4}, {8193, 8}, {32768, 5}, {32769, 10}, {32770, 5}, {32771, 10},
			{32772, 5}, {32773, 10}, {65536, 10}, {65537, 20},
			{131072, 3}, {262144, 3}, {524288, 3}, {1048576, 5}, {2097152, 6}, {4194304, 10},
			{33554432, 20}, {67108864, 18}, {268435456, 13}, {536870912, 26}, {1073741824, 8},
			{163840, 8}, {294912, 8}, {532480, 11},
		};

		/// <summary>
		/// The badge/sound type of a row: trips in the front row and the big hands in the middle
		/// row carry their bonus bit.
		/// </summary>
		public static int pokerTypeChange(int type, int row)
		{
			if (row == 1 && type == 64)
			{
				return 65;
			}
			if (row == 2 && (type == 4096 || type == 8192 || type == 32768 || type == 32770 || type == 32772 || type == 65536))
			{
				return type | 1;
			}
			return type;
		}

		/// <summary>
		/// Score won with a type or bonus key; 1 for any other key.
		/// </summary>
		public static int getScoreByPokertype(int type)
		{
			int score;
			return scores.TryGetValue(type, out score) ? score : 1;
		}
	}
}
