/*
 * Plays a random clip from a negative or a positive set and drives an AudioPlane alongside it.
 * PlayRandomAudio activates the plane with the chosen set. Update deactivates the plane once, on
 * the first frame the clip is no longer playing.
 */
using UnityEngine;

[System.Serializable]
public class AudioRandom : MonoBehaviour
{
	public  AudioClip[] positiveAudioClip;
	public  AudioClip[] negativeAudioClip;
	private AudioSource  audioSource;
	private Settings settingsScript;
	public  bool b_isPlaying;
	
	private bool b_isActivated;
	
	private AudioPlane audioPlaneScript;
	
    public virtual void Start()
    {
		audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
		settingsScript = (Settings) gameObject.GetComponent(typeof(Settings)) ;
    }
    public virtual void Update()
    {
		b_isPlaying = audioSource.isPlaying;
		
		if(!b_isPlaying && b_isActivated ){ 	
			audioPlaneScript.deactivatePlane();
			b_isActivated= false;
			
		}
	
    }
	
	//The random function takes as input the plane script in order to reset and to adjust the plane and the heart depending on the audio
    public virtual void PlayRandomAudio(AudioPlane planeScript)
    {
		
		
		b_isActivated= true;
		audioPlaneScript = planeScript;
		// The integer Random.Range excludes its upper bound, so typeAudio is 0 (negative set) or 1
		// (positive set). The same value goes to activatePlane, and each set needs at least one
		// clip.
		int typeAudio = Random.Range(0,2);
		
		AudioClip[] randomArray = null;
		if(typeAudio == 0)
			randomArray= negativeAudioClip;
		else
			randomArray = positiveAudioClip;
		
		
		int indexRandom = Random.Range(0,randomArray.Length);
		
		
			audioSource.clip = randomArray[indexRandom];
			audioSource.Play();
			audioPlaneScript.activatePlane(typeAudio);
		
    }
    public virtual void Main()
    {
    }
}
