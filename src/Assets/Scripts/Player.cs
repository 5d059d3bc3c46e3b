/*
 * Serializable entry tying a button object to a player number and time value.
 */
using UnityEngine;

[System.Serializable]
public class Player {

	public GameObject button;
	
	public int playerNumber;
	
	public int timeForPlayers;

	
}
