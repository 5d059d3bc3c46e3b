/*
 * Plays the video selected in the "Settings" object full screen, then loads that entry's
 * moveToScene. Start waits 0.2 seconds before playing. A negative videoIndex means nothing plays
 * and no scene is loaded.
 */
using System.Collections;
using System;
using UnityEngine;

[System.Serializable]
public class ExternalVideo : MonoBehaviour
{
	private Settings settingsScript;
	private int index;
	private String videoFile;
	private String scene; 
	
	public virtual IEnumerator Start()
	{
			
			GameObject settingsGameObject = GameObject.Find("Settings");
			settingsScript = (Settings)settingsGameObject.GetComponent(typeof(Settings));
		
			index = settingsScript.videoIndex;
			  if (index >= 0)
	        {
	        	Videos dati = settingsScript.VideoSetting[index];
	        	Debug.Log(dati.videoName);
	            videoFile = settingsScript.VideoSetting[index].videoName;
				scene = settingsScript.VideoSetting[index].moveToScene;
	             yield return new WaitForSeconds(0.2f);
	            
	             StartCoroutine(PlayVideo(videoFile));
			}
		
			
	}
	
	public virtual IEnumerator PlayVideo(object file)
	{
		Debug.Log("Start");
		// Play is started by its name string, so renaming that method would stop it from running.
		yield return StartCoroutine("Play",file);
		
        Debug.Log("End");
     
		// Clearing the name and setting the index to -1 makes a later Start skip playback until
		// another video is chosen.
		settingsScript.videoName = string.Empty;
		settingsScript.videoIndex = -1;
		Application.LoadLevel(scene);
		
	}
	public virtual IEnumerator Play(object file)
	{
		yield return Handheld.PlayFullScreenMovie((string)file, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
	}
	
	   
    public virtual void Main()
    {
    }
	
}
