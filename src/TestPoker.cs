/*
 * Test panel for the Thirtween poker code. It builds, shuffles and sorts cards shown in a
 * selectable list, mirrors selection changes into selectPokerList and
 * ThirtweenPokerServiceManager, and runs type checks on the selection. The check methods sort the
 * selection with sorter2toA, ask ThirtweenPokerTypeChecker for a type code, and show the found
 * cards in pokerShowTypeList or an InfoPop message.
 */
using UnityEngine;
using System.Collections;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.ui;
using UnityEngine.UI;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.core.services;

public class TestPoker : MonoBehaviour {
	[SerializeField]
	private SelectAblePokerList pokerList;
	[SerializeField]
	private PokerList selectPokerList;

	[SerializeField]
	private PokerList pokerShowTypeList;

	[SerializeField]
	private Text txt;

	/// <summary>
	/// This order is used by every check and by testPk; setPokers sorts its own copy with
	/// PokerSort.instance instead.
	/// </summary>
	PokerSort sorter2toA = ThirtweenSorter.instance;
	// Use this for initialization
	void Start () {
		pokerList.onSelectionChange+= new PokerList.OnSelectionChange (selectPokersChange);
	}

	void OnDestroy(){
		// A new delegate over the same method compares equal to the one added in Start, so this
		// removes that subscription.
		pokerList.onSelectionChange -= new PokerList.OnSelectionChange (selectPokersChange);
	}

	void selectPokersChange(short[] pokers){
		selectPokerList.setPokers (pokers);
		// A null selection falls back to checkGetSelectPokers. The service then gets the whole
		// hand, or null if the list is empty.
		if (pokers != null) {
			ThirtweenPokerServiceManager.instance.setPokerList (pokers);
		} else {
			ThirtweenPokerServiceManager.instance.setPokerList (checkGetSelectPokers());
		}
		selectPokerChanged = true;
	}

	short[] pokers;
	short[] sortedPokers;

	bool selectPokerChanged = false;

	void setPokers(short [] pArr){
		pokers = pArr;
		// This is a separate copy, so sorting it does not reorder pokers itself.
		sortedPokers = new short[pokers.Length];
		System.Array.ConstrainedCopy (pokers, 0, sortedPokers, 0, pokers.Length);
		Poker.sort (sortedPokers, PokerSort.instance);
		pokerList.setPokers (pokers);

		ThirtweenPokerServiceManager.instance.setPokerList (pokers);
	}

	public void makePoker(){
		pokers = Poker.makePokers (1, Poker.getFilters (new short[]{ 14, 15 }));
		setPokers (pokers);
	}



	/// <summary>
	/// Builds two decks with the same filter, merges them, and renumbers them through Poker.resetID
	/// from 0 before showing them.
	/// </summary>
	public void makePoker(int addColor){
		pokers = Poker.makePokers (1, Poker.getFilters (new short[]{ 14, 15 }));
		short [] myPokers = Poker.makePokers (1, Poker.getFilters (new short[]{ 14, 15 }));
		pokers = PokerUtils.mergePokers (pokers, myPokers);
		Poker.resetID (pokers, 0);
		setPokers (pokers);
	}
		
	public void shuffle(){
		// setPokers runs again on the same array so the sorted copy, the list and the service
		// follow the new order.
		Poker.shuffle (pokers);
		setPokers (pokers);
	}

	public void sortPoker(){
		Poker.sort (pokers);
		setPokers (pokers);
	}

	short[] myRandPokers;

	/// <summary>
	/// Takes the first num cards of pokers, filling from the end; for example, num 3 copies indices
	/// 2, 1 and 0. pokers must already be set and hold at least num cards.
	/// </summary>
	public void makeRandPoker(int num){
		short[] randPokers = new short[num];
		while (num>0) {
			num--;
			randPokers [num] = pokers [num];
		}
		this.myRandPokers = randPokers;
		checkShowMyPoker ();

	}

	void checkShowMyPoker(){
		StartCoroutine (showMyPoker());
	}


	/// <summary>
	/// Shows a same-length array of default values for three seconds, then the taken cards. Each
	/// setPokers also replaces pokers, so the next makeRandPoker reads from the shown cards.
	/// </summary>
	IEnumerator showMyPoker(){
		if (myRandPokers != null) {
			setPokers (new short[myRandPokers.Length]);
		}

		yield return new WaitForSeconds (3);
		setPokers (myRandPokers);
	}



	public void cancelSelect(){
		pokerList.setSelectedPokers (( short[])null);
	}

	/// <summary>
	/// Returns the selection; when nothing is selected, returns a new copy of all cards in the
	/// list, or null if the list has none.
	/// </summary>
	short[] checkGetSelectPokers(){
		short[] selectPokers = pokerList.getSelectionPokers ();
		if (selectPokers == null || selectPokers.Length == 0) {
			short[] pokers = pokerList.getPokers ();
			if (pokers == null) {
				return null;
			}
			selectPokers = new short[pokers.Length];
			System.Array.ConstrainedCopy (pokers, 0, selectPokers, 0, pokers.Length);
		}
		return selectPokers;

	}

	public void checkPokerTypes(){
		
		short[] selectPokers = checkGetSelectPokers ();
		if (selectPokers == null) {
			return;
		}

		Poker.sort (selectPokers, sorter2toA);


		PokerType[] types = ThirtweenPokerTypeChecker.instance.check (selectPokers, sorter2toA) ;

		if (types != null) {
			InfoPop.show ("共找出["+types.Length+"]种牌型");
			System.Array.Sort<PokerType> (types, new PokerTypeSort (sorter2toA,PokerTypeSort.POKER_TYPE));
			// The types were sorted by PokerTypeSort with POKER_TYPE, so the last element is taken
			// as finalType.
			PokerType finalType = types [types.Length - 1];
		} else {
			InfoPop.show ("未找到任何牌型");
		}



	}

	/// <summary>
	/// Compares two hand-built types through the checker's pk method and prints the integer result.
	/// Code 8 is the one testDui passes; 16 is the checker testDui1_3 requests.
	/// </summary>
	public void testPk(){

		short[] pkArr1 = new short[]{ 
				Poker.getPokerCode(13,0),
				Poker.getPokerCode(13,1),
				Poker.getPokerCode(2,0)
			}; //len 3

		short[] pkArr2 = new short[]{ 
				Poker.getPokerCode(8,0), 
				Poker.getPokerCode(8,1),
				Poker.getPokerCode(2,2),
				Poker.getPokerCode(7,3),
			    Poker.getPokerCode (3,1)
			};

		PokerType pk1 = new PokerType ();
		pk1.pokers = pkArr1;
		pk1.type = 8;
		PokerType pk2 = new PokerType ();
		pk2.pokers = pkArr2;
		pk2.type = 16;
		int result =  ThirtweenPokerTypeChecker.instance.pk(pk1,pk2,ThirtweenSorter.instance);
		txt.text = result+"";
	}

	/// <summary>
	/// Each single-code test method passes one type code to testPokerType; every code is a power of
	/// two, from 8 to 524288.
	/// </summary>
	public void testSShun3(){
		
		testPokerType ( 131072 );
	}

	public void testSTongHua3(){
		testPokerType ( 262144 );
	}



	public void testSame5(){
		testPokerType (65536);
	}

	public void testShun3(){
		testPokerType (256);
	}

	public void testShun5(){
		testPokerType (512);
	}

	public void testTongHuaShun3(){
		testPokerType (16384);
	}

	public void testTongHuaShun5(){
		testPokerType (32768);
	}

	public void testTieZhi(){
		testPokerType (8192);
	}

	public void testHulu(){
		testPokerType (4096);
	}

	public void testTonghua3(){
		testPokerType (1024);
	}



	/// <summary>
	/// Shows the cards of the PokerType that checkGetByPokerType returns for this code, or an
	/// InfoPop message when it returns null.
	/// </summary>
	public void testPokerType(int type){
		short[] selectPokers = checkGetSelectPokers ();
		if (selectPokers == null) {
			return;
		}

		Poker.sort (selectPokers, sorter2toA);


		PokerType ft = ThirtweenPokerTypeChecker.instance.checkGetByPokerType (selectPokers, sorter2toA,type, 0);

		if (ft == null) {
			InfoPop.show ("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers (ft.pokers);
	}

	/// <summary>
	/// Gives the same result as testPokerType, with the branches ordered the other way round.
	/// </summary>
	public void testPokerType2(int type){
		short[] selectPokers = checkGetSelectPokers ();
		if (selectPokers == null) {
			return;
		}

		Poker.sort (selectPokers, sorter2toA);


		PokerType ft = ThirtweenPokerTypeChecker.instance.checkGetByPokerType (selectPokers, sorter2toA,type, 0);

		if (ft != null) {
			pokerShowTypeList.setPokers (ft.pokers);
		} else {
			InfoPop.show ("未找到牌型");
		}
	}


	public void testTonghua5(){
		testPokerType (2048);
	}

	public void testPoker3(){
		testPokerType (64);
	}

	public void testPoker3_2(){
		testPokerType (128);
	}

	public void testDui2_1(){
		testPokerType (32);
	}

	public void testDui1_3(){
		short[] selectPokers = checkGetSelectPokers ();
		if (selectPokers == null) {
			return;
		}
		Poker.sort (selectPokers, sorter2toA);
		// Only the first PokerType of the returned intersection for checker 16 is shown.
		PokerType[] ftArr = PokerCheckerUtils.getAllTypeIntersection2 (ThirtweenPokerTypeChecker.instance.getChecker(16), selectPokers, sorter2toA);

		if (ftArr != null) {
			pokerShowTypeList.setPokers (ftArr [0].pokers);
		}

	}

	public void testDui(){
		testPokerType (8);
	}

	public void testSameStyle3 ()
	{
		short[] selectPokers = checkGetSelectPokers ();
		if (selectPokers == null) {
			return;
		}
		Poker.sort (selectPokers, sorter2toA);
		PokerType ft = ThirtweenPokerTypeChecker.instance.checkGetByPokerType (selectPokers, sorter2toA,1024, 0);

		if (ft == null) {
			InfoPop.show ("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers (ft.pokers);
	}

	public void test6Dui1(){
		short[] selectPokers = checkGetSelectPokers ();
		if (selectPokers == null) {
			return;
		}
		Poker.sort (selectPokers, sorter2toA);
		PokerType ft = ThirtweenPokerTypeChecker.instance.checkGetByPokerType (selectPokers, sorter2toA,524288, 0);
		if (ft == null) {
			InfoPop.show ("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers (ft.pokers);
	}


}
