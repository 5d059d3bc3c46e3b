/*
 * Plays the button sound on click and shows introVideo full screen. Only after the movie returns
 * does it load MainScene if the Activated preference was 1, or CheckScene otherwise.
 */
using UnityEngine;
using System.Collections;

public class PlayButton : MonoBehaviour
{
	public string MainScene;

	public string CheckScene;

	public  AudioClip ButtonAudioName;

	AudioSource audioSource;

	int activate;

	public string introVideo;

	// Use this for initialization
	void Start ()
	{
		// Read once at Start; a missing key reads as 0, which leads to CheckScene.
		activate = PlayerPrefs.GetInt("Activated");
		audioSource = ( AudioSource )transform.gameObject.AddComponent( "AudioSource" );
		audioSource.clip = ButtonAudioName;
	}

	void OnMouseDown()
	{
		audioSource.Play();

		StartCoroutine(PlayVideo(introVideo));
	}
	IEnumerator PlayVideo(object file)
	{
		Debug.Log("Start");
		yield return StartCoroutine("Play", file);
		Debug.Log("End");

		if (activate == 1)
			Application.LoadLevel( MainScene );
		else
			Application.LoadLevel( CheckScene );
	}
	 
	IEnumerator Play(object file)
	{
		yield return Handheld.PlayFullScreenMovie((string)file, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
	}
}
