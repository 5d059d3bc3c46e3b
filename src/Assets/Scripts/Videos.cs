/*
 * Serializable record pairing a VideoType with a video name and two scene names.
 */
using UnityEngine;

[System.Serializable]
public class Videos
{

	public VideoType videoType;
	
	public string videoName;

	public string startAtEndScene;

	public string moveToScene;
	
}
