/*
 * Serializable holder for two integers, timeElementInSec and numberOfAudio, with no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class AudioRandomSetting 
{ 
	public int timeElementInSec;

	public int numberOfAudio;

}
