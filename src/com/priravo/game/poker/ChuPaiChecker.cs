/*
 * Base check for a set of poker values; it accepts any input.
 */
using UnityEngine;

namespace com.priravo.game.poker{
	public class ChuPaiChecker : MonoBehaviour{
		
		public virtual bool check(short[] pokers){
			return true;
		}
	}
}
