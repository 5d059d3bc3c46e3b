/*
 * On click, plays the button sound and immediately loads MainScene if the Activated preference
 * read at Start equals 1, otherwise CheckScene.
 */
using UnityEngine;

public class SkipButton : MonoBehaviour
{

	public string MainScene;

	public string CheckScene;

	public  AudioClip ButtonAudioName;

	AudioSource audioSource;

	int activate;

	// Use this for initialization
	void Start ()
	{
		activate = PlayerPrefs.GetInt("Activated");
		audioSource = ( AudioSource )transform.gameObject.AddComponent( "AudioSource" );
		audioSource.clip = ButtonAudioName;
	}

	void OnMouseDown()
	{
		audioSource.Play();

		if (activate == 1)
			Application.LoadLevel( MainScene );
		else
			Application.LoadLevel( CheckScene );
	}

}
