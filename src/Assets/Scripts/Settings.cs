/*
 * Runs a countdown timer that survives scene loads, shows the remaining time as mm:ss in textTime,
 * and loads the "Video" scene when it reaches zero. Each frame it also matches the loaded scene
 * name against VideoSetting to pick videoName and videoIndex. In the "Crono" scene it schedules
 * random audio cues once, spread over the timer length, and plays each one through the AudioRandom
 * component when restSeconds reaches its time. startTimer must be called before the countdown
 * moves; pauseTimer and resumeTimer work together by moving the remaining time into
 * countDownSeconds.
 */
using UnityEngine;

[System.Serializable]
public class Settings : MonoBehaviour
{
	public Videos [] VideoSetting;

	public AudioRandomSetting [] audioRandomSetting = new AudioRandomSetting[6];

	/// <summary>
	/// Holds, for each cue index, the remaining-seconds value at which a random audio plays; -1
	/// marks a cue already played.
	/// </summary>
	private UnityScript.Lang.Array audioToStartTime = new UnityScript.Lang.Array();

	public int numAudioRandom;
	
	public int countDownSeconds;
	
	public Font countDownFont;
	
	public Color countDownColor;
	
	public int countDownSize = 30;
	
	public int playerNumber;
	
	public string textTime;

	public string videoName;

	public int videoIndex;

	private float startTime;

	private int restSeconds;
	
	private int roundedRestSeconds;
	
	private int displaySeconds;
	
	private int displayMinutes;

	private int resumedTime;

	public bool b_isCountDownActive;

	public int timerTime;
	
	private bool b_isCountDownPaused = false;

	string scene;

	string lastScene;

	bool b_isRandomAudioSet = false;

	bool b_isQueueAudioRandom = false;

	int queueAudioIndex = 0;

	bool b_isPlayingAudio = false;

	AudioRandom audioRandomComponent;

	int numberOfAudioRandom ;

	void Awake()
	{
		//Dontdestroyonload
		DontDestroyOnLoad(transform);
	}

	// Use this for initialization
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		b_isCountDownActive = false;

		b_isCountDownPaused = false;

		audioRandomComponent = (AudioRandom)gameObject.GetComponent(typeof(AudioRandom));
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(b_isCountDownActive){
			if(!b_isCountDownPaused){
				float countDown =  Time.time - startTime;					
				// The cast truncates, so with countDownSeconds 600 and 0.4 s elapsed, restSeconds
				// is 599.
				restSeconds = ( int ) (countDownSeconds - countDown); 
				
				if(restSeconds > 0){
					roundedRestSeconds = Mathf.CeilToInt(restSeconds);
					// For example, 599 gives 9 minutes and 59 seconds, shown as "09:59".
					displaySeconds = roundedRestSeconds % 60;
					displayMinutes = roundedRestSeconds / 60;
					textTime = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
				}
				else if(restSeconds == 0 ){
					// Only an exact zero ends the timer.
					timerOver();
				}
			}
		}
	
		//For Video
		scene = Application.loadedLevelName;

		// The lookup runs only when the scene changes, and a later matching entry overwrites an
		// earlier one.
		if(scene != lastScene){
			lastScene = scene;

			for( int i = 0 ; i < VideoSetting.Length ; i ++ ){
					string tempScene = VideoSetting[i].startAtEndScene;
					if(tempScene == lastScene){
						videoName = VideoSetting[i].videoName;
						videoIndex = i;
					}
			}
		}

		// For audio 
		if(scene == "Crono" && !b_isRandomAudioSet){

			int numberOfAudio = 0;
			int unitTime = 0;
		

			// A timerTime of 0 means it is unset, so the current countdown length is used.
			if(timerTime == 0)
				timerTime = countDownSeconds;
				
			for( int i = 0 ; i < audioRandomSetting.Length ; i ++ ){				
				// If no entry matches, numberOfAudio stays 0 and no cues are scheduled.
				if(audioRandomSetting[i].timeElementInSec == timerTime){
					numberOfAudio = audioRandomSetting[i].numberOfAudio;
					// For example, 600 seconds with 3 cues gives unitTime 200, one slot of 200
					// seconds per cue.
					unitTime = timerTime/numberOfAudio; 
					print("Unit Time: "+ unitTime);
					break;
					}
			}				

			for( int i = 0 ; i < numberOfAudio ; i ++ ){
				
				int randomOffset = 0;
				
				if(i == 0){
					

					// The integer Range excludes its maximum, so with unitTime 200 the first cue
					// falls at 60 to 199 seconds remaining.
					randomOffset = UnityEngine.Random.Range(60, unitTime ); 
					audioToStartTime[0] =  randomOffset;
				}
				else if(i < numberOfAudio){
					
					randomOffset = UnityEngine.Random.Range(0, unitTime );  

					// With unitTime 200, cue 2 falls at 400 to 599 seconds remaining.
					audioToStartTime[i] = unitTime*i + randomOffset;
				}

				else if(i == numberOfAudio){

					randomOffset = UnityEngine.Random.Range(0, unitTime - 60 ); 
					audioToStartTime[i] = unitTime*i + randomOffset;
				}

			}

			b_isRandomAudioSet = true;
		}

		if(b_isRandomAudioSet){
			
			int i = 0;
			for( ; i < audioToStartTime.length ; i++ ){
				
				int tempTime = (int)audioToStartTime[i];
				
				if(restSeconds == tempTime && tempTime != -1){
					
					if(scene == "Crono"){
					
						b_isPlayingAudio = audioRandomComponent.b_isPlaying;
						
						if(!b_isPlayingAudio){

							print(audioToStartTime[i] + " "+ i);
							
							GameObject audioRandomGo = GameObject.Find("AudioRandom");
							
							AudioPlane audioPlaneScript = (AudioPlane)audioRandomGo.GetComponent(typeof(AudioPlane));
							
							audioRandomComponent.PlayRandomAudio(audioPlaneScript);

							audioToStartTime[i] = -1;
							
						}else{
							// If audio is already playing, the cue is queued instead of being
							// skipped.
							queueAudioIndex = i;
							b_isQueueAudioRandom = true;
						}
						
						
					}
					
					else{
						queueAudioIndex = i;
						b_isQueueAudioRandom = true;
					}
				}
				
			}
			
			if(scene == "Crono" && b_isQueueAudioRandom){
				
				// A queued cue is moved to 15 seconds further into the countdown.
				audioToStartTime[queueAudioIndex] = restSeconds - 15;
				

				b_isQueueAudioRandom = false;
				
			}
		}
	}
	
	public bool startTimer(){
		b_isCountDownActive = true;
		startTime = Time.time;
		
		return true;
	}
	
	public bool pauseTimer(){
		
		print("ispaused");
		
		// The remaining time becomes the new start length, so resumeTimer can restart from
		// Time.time without losing progress.
		countDownSeconds = restSeconds;
		
		b_isCountDownPaused = true;
		
		return true;
	}

	public bool resumeTimer(){
		
		print("resumed");
		
		b_isCountDownPaused = false;
				
		startTime = Time.time;
		
		return true;
	}
	
	public bool resetTimer(){
		
		b_isCountDownActive = false;
		textTime = string.Empty;
		countDownSeconds = 600;
		b_isCountDownActive = false;
		b_isCountDownPaused = false;
		b_isRandomAudioSet = false;
		timerTime = 0;
		// Clearing the schedule and timerTime makes the next "Crono" visit schedule new cues.
		audioToStartTime = new UnityScript.Lang.Array();
		
		return true;
		
	}
	
	public void  timerOver(){
		Debug.Log("Time Over");
		
		b_isCountDownActive = false;

		// This runs when restSeconds is 0, so textTime becomes "00:00".
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);

		displaySeconds = roundedRestSeconds % 60;
		displayMinutes = roundedRestSeconds / 60;

		textTime = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		
		Application.LoadLevel("Video");
		
	}
}
