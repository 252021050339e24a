/*
 * Holds scene-wide references to shared managers and exposes this instance through the static Ins,
 * which stays null until Start runs.
 */
using UnityEngine;

public class G : MonoBehaviour
{
		public static G Ins = null;
		public EffectManager effectMgr;
		public LocalServer localServer;
		public PlayersManager playerMgr;
		public GameSound gameSound;
		public FisherCommonUI fishUI;
		public Stage stage;  
		public GameSpawner gameSpawner;

		void Start ()
		{
				G.Ins = this;
		}
}
