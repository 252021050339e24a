/*
 * Button handlers that send a ready message to the server or ask GameControler to go back or
 * return home.
 */
using UnityEngine;
using com.priravo.game.message;

namespace com.priravo.game.ui
{
	public class UIGameControler : MonoBehaviour
    {

		// Use this for initialization
		void Start ()
		{
		

		}

		public void ready(){

			GameSocket.instance.send(new MsgGameReady(true));
		}

		public void back(){
			GameControler.instance.back();
		}
		public void home(){
			GameControler.instance.backHome();
		}
	}
}
