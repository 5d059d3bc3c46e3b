/*
 * Component storing one button's player number and time; PlayerSetting adds and fills it.
 */
using UnityEngine;

public class PlayerButton : MonoBehaviour {

	public int PlayerNumber;

	public int TimeForPlayers;
	
}
