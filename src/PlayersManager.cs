/*
 * Gives indexed access to the seat entities assigned in playerList; an out-of-range index throws.
 */
using UnityEngine;

public class PlayersManager : MonoBehaviour
{
	public PlayerEntity[] playerList;

	public PlayerEntity GetPlayer (int index)
	{
		return playerList [index];
	}
	void Start ()
	{
		
	}
	void Update ()
	{
	}
}
