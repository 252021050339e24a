using com.priravo.game.poker.core;

namespace com.priravo.game.poker.thirtween
{
	/// <summary>
	/// The 13-water state of my hand: the cards, the selection, the three rows and their types.
	/// Every setter raises its event, also when given the same array, so a re-assignment
	/// refreshes the display.
	/// </summary>
	public class ThirtweenGameData : GamePokerData
	{
		public delegate void OnPokersEvent (short[] pokers);

		public static readonly ThirtweenGameData instance = new ThirtweenGameData ();

		public event OnPokersEvent onMyPokerListChange;
		public event OnPokersEvent onCurrSelectedPokersChange;
		public event OnPokersEvent onFirstPokersChange;
		public event OnPokersEvent onSecondPokersChange;
		public event OnPokersEvent onThirdPokersChange;
		public event OnIntEvent onInputPosChange;
		public event OnIntEvent onRecommandPokerTypeChange;
		/// <summary>Gets the row (0-based), or -1 when every row changed.</summary>
		public event OnIntEvent onMyPokerTypeChange;
		public event OnEvent onPokerPKEnd;

		private short[] myPokerList;
		private short[] currSelectedPokers;
		private short[] firstPokers;
		private short[] secondPokers;
		private short[] thirdPokers;
		private int inputPos;
		private int recommandPokerType;
		private readonly PokerType[] myPokerTypes = new PokerType[3];

		/// <summary>
		/// Four seats. My hand follows my seat's cards as the server deals them.
		/// </summary>
		public ThirtweenGameData () : base (4)
		{
			onSeatPokersChange += onSeatPokers;
		}

		/// <summary>
		/// Makes this the current game data.
		/// </summary>
		public void init ()
		{
			GamePokerData.setCurrent (this);
		}

		private void onSeatPokers (int seatIndex)
		{
			if (seatIndex == GameTable.instance.getMySeatIndex ()) {
				MyPokerList = getSeatPokersArray (seatIndex);
			}
		}

		public short[] MyPokerList {
			get { return myPokerList; }
			set { myPokerList = value; if (onMyPokerListChange != null) onMyPokerListChange (value); }
		}

		public short[] CurrSelectedPokers {
			get { return currSelectedPokers; }
			set { currSelectedPokers = value; if (onCurrSelectedPokersChange != null) onCurrSelectedPokersChange (value); }
		}

		public short[] FirstPokers {
			get { return firstPokers; }
			set { firstPokers = value; if (onFirstPokersChange != null) onFirstPokersChange (value); }
		}

		public short[] SecondPokers {
			get { return secondPokers; }
			set { secondPokers = value; if (onSecondPokersChange != null) onSecondPokersChange (value); }
		}

		public short[] ThirdPokers {
			get { return thirdPokers; }
			set { thirdPokers = value; if (onThirdPokersChange != null) onThirdPokersChange (value); }
		}

		public int InputPos {
			get { return inputPos; }
			set { inputPos = value; if (onInputPosChange != null) onInputPosChange (value); }
		}

		public int RecommandPokerType {
			get { return recommandPokerType; }
			set { recommandPokerType = value; if (onRecommandPokerTypeChange != null) onRecommandPokerTypeChange (value); }
		}

		/// <summary>
		/// Which rows are complete: 1 the first (3 cards), 2 the second (5), 4 the third (5).
		/// </summary>
		public int PosState {
			get {
				return (isFull (firstPokers, 3) ? 1 : 0) | (isFull (secondPokers, 5) ? 2 : 0) | (isFull (thirdPokers, 5) ? 4 : 0);
			}
		}

		private static bool isFull (short[] row, int size)
		{
			return row != null && row.Length == size;
		}

		public void setMyPokerType (PokerType type, int row)
		{
			myPokerTypes [row] = type;
			if (onMyPokerTypeChange != null) {
				onMyPokerTypeChange (row);
			}
		}

		public PokerType getMyPokerType (int row)
		{
			return myPokerTypes [row];
		}

		public void clearData ()
		{
			MyPokerList = null;
			CurrSelectedPokers = null;
			FirstPokers = null;
			SecondPokers = null;
			ThirdPokers = null;
			InputPos = 0;
			RecommandPokerType = 0;
			for (int i = 0; i < myPokerTypes.Length; i++) {
				myPokerTypes [i] = null;
			}
			if (onMyPokerTypeChange != null) {
				onMyPokerTypeChange (-1);
			}
		}

		public void dispatchOnPokerPKEnd ()
		{
			if (onPokerPKEnd != null) {
				onPokerPKEnd ();
			}
		}
	}
}
