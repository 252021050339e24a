/*
 * A test panel that survives scene loads. It either writes a typed number into
 * GameTestConfig.testNewGameLevel or starts a new game on the current poker data.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo;
using com.priravo.game;
using com.priravo.game.poker;

public class TestConfigPanel : MonoBehaviour
{
	[SerializeField]
	private InputField inputText;
	// Use this for initialization
	void Start ()
	{
        DontDestroyOnLoad (this.gameObject);
	}


	public void config() {
		if (inputText != null) {
			string value = inputText.text.Trim();
			if(!value.Equals("") ){
				// int.Parse throws on non-numeric text such as "abc". Only empty or
				// whitespace-only input is skipped by the check above.
				int newGame_level = int.Parse(value);
				GameTestConfig.testNewGameLevel = newGame_level;
				GLog.log ("GameTestConfig.testNewGameLevel:" + newGame_level);
				Alert.alert ("GameTestConfig.testNewGameLevel:" + newGame_level);
			}
		}
	}

	public void reset(){
		GamePokerData.getCurrent().newGame();
	}

}
