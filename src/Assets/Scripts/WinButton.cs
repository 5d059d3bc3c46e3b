/*
 * At Start, adds a click sound and calls pauseTimer on the scene's Settings object. A click plays
 * the sound, calls resumeTimer and loads scene.
 */
using UnityEngine;

public class WinButton : MonoBehaviour
{

	public string scene;

	public AudioClip ButtonAudioName;

	AudioSource audioSource;

	Settings settingsScript;

	// Use this for initialization
	void Start ()
	{
		audioSource = ( AudioSource )transform.gameObject.AddComponent( "AudioSource" );
		audioSource.clip = ButtonAudioName;

		GameObject settingsObj = GameObject.Find("Settings");
		settingsScript = (Settings)settingsObj.GetComponent(typeof(Settings));

		settingsScript.pauseTimer();
	}

	void OnMouseDown()
	{

		audioSource.Play();

		settingsScript.resumeTimer();
		Application.LoadLevel( scene );
	}

}
