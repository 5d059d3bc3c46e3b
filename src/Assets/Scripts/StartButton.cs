/*
 * Adds an AudioSource for the assigned clip at Start; each click plays it and then loads the named
 * scene.
 */
using UnityEngine;

public class StartButton : MonoBehaviour
{

	public string scene;

	public  AudioClip ButtonAudioName;

	AudioSource audioSource;

	// Use this for initialization
	void Start ()
	{
		audioSource = ( AudioSource )transform.gameObject.AddComponent( "AudioSource" );
		audioSource.clip = ButtonAudioName;
	}

	void OnMouseDown()
	{
		audioSource.Play();

		Application.LoadLevel( scene );
	}

}
