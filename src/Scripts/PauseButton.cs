/*
 * Toggles the shared timer between paused and running on each click and plays the button clip both
 * times. While paused, it shows PlanePause and swaps in startMaterial.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PauseButton : MonoBehaviour
{
	public Material startMaterial;
	
	public GameObject PlanePause;
	
	private Settings settingsScript;
	
	private bool b_isPaused;
	
	private Material pauseMaterial;
	
	public AudioClip ButtonAudioName  ;
	private AudioSource  audioSource;
	
    public virtual void Start ()
    {
		b_isPaused = false;
		// The material present at Start is kept so that resuming can restore it.
		pauseMaterial = transform.renderer.material;
		
		audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
		audioSource.clip = ButtonAudioName;
    }
    
    public virtual void OnMouseDown ()
    {
		
		
		// GameObject.Find runs on every click, so "Settings" must exist and be active whenever the
		// button is pressed.
		GameObject settingsGameObject = GameObject.Find("Settings");
		settingsScript = (Settings)settingsGameObject.GetComponent(typeof(Settings));
		
		if(!b_isPaused)
		{
			audioSource.Play();
			settingsScript.pauseTimer();
			b_isPaused = true;
			
			PlanePause.SetActive(true);
			transform.renderer.material = startMaterial;
		}
		else if(b_isPaused)
		{
			audioSource.Play();
			settingsScript.resumeTimer();
			b_isPaused = false;
			PlanePause.SetActive(false);
			transform.renderer.material = pauseMaterial;
		}
    }
    public virtual void Main ()
    {
    }
}
