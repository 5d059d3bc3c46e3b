/*
 * Plays the assigned clip and loads the named scene on click; Start must run first to create the
 * AudioSource.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Button : MonoBehaviour
{
	public string  scene;
	public AudioClip ButtonAudioName  ;
	private AudioSource  audioSource;


    public virtual void Start ()
    {
			audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
			audioSource.clip = ButtonAudioName;
    }
		

		public virtual void OnMouseDown ()
    {
			audioSource.Play();
			Application.LoadLevel(scene);
			
    }
	
	
	
	
    public virtual void Main ()
    {
    }
}
