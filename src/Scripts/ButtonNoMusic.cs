/*
 * On click, plays its clip, destroys the "Music" object and loads the scene named by scene.
 * "Music" is looked up only once, so it must exist and be active when Start runs.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ButtonNoMusic : MonoBehaviour
{
	public string scene;
	public AudioClip ButtonAudioName  ;
	private AudioSource audioSource;
	
	private GameObject Music;

    public virtual void Start ()
    {
			audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
			audioSource.clip = ButtonAudioName;
			
			Music = GameObject.Find("Music");
			
    }
		
		public virtual void OnMouseDown ()
    {
			audioSource.Play();
			Destroy(Music);
			Application.LoadLevel(scene);
    }		
	
    public virtual void Main ()
    {
    }
}
