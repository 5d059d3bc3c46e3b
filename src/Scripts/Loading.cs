using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading : MonoBehaviour
{
	/// <summary>
	/// The loading scene - that will initially load and then load the scene after.
	/// </summary>
	public String loadingScene;
	
	
	/// <summary>
	/// The minimum wait time the loading bar will run for. Increase/Decrease this value in the editor to suit your game.
	/// </summary>
	public int minWaitTime= 2;
	
	
	
	/// <summary>
	/// The level to load. Set me via the editor for this level!
	/// </summary>
	public String levelName;
	
	/// <summary>
	/// Because we're coroutining, we need a nullable action for some control logic.
	/// </summary>
	private AsyncOperation async;
	
	
	
	private float startTime;
	
	private float timePassed;
	
	private float deltaTime;
	
	/// <summary>
	/// Flag is set once the async operation has returned its level object.
	/// </summary>
	private bool b_AsyncLevelLoaded;
	
	/// <summary>
	/// The time/bar flag is set once the min. time has passed. Combined with the above.
	/// </summary>
	private bool b_MinTimeElapsed;
	
	private bool b_ActivatedGameObject;
	
	private GameObject progressBar;
	private ProgressBar progressBarScript;
	
	private float progressBarStatus;
	private float progressUnitAsync;
	private float progressUnitTime;
	
	private float timeStatus;
	
	public virtual void Start ()
	{
			
			b_AsyncLevelLoaded = false;
			b_MinTimeElapsed = false;
			startTime = Time.time;
			
			progressBar = GameObject.Find("LoadingBar");
			progressBarScript = (ProgressBar) progressBar.GetComponent(typeof(ProgressBar));
			
			// With activation held back, async progress times 10 stops at 9. Each unit is 0.4/9,
			// so loading contributes up to 0.4 of the bar.
			progressUnitAsync = 0.4f/9; //Calcolo la percentuale relativa ad 1 unità di tempo ( amount*progress*10 )   
			// Elapsed time contributes up to 0.4 over minWaitTime seconds. With the default of 2,
			// each whole second adds 0.2. minWaitTime must be above zero.
			progressUnitTime = 0.4f/minWaitTime;
			
			// Kept across the scene change so Update can finish enabling the target scene's
			// trackers and camera.
			DontDestroyOnLoad(this);
			print(this);
			StartCoroutine(StartLoadLevelAsync(levelName));
			StartCoroutine(StartCheckTime(minWaitTime));
			

	}
	
	public virtual IEnumerator StartLoadLevelAsync(String levelString)
	{
		print("Loading level async...");
    	print(levelString);
		yield return StartCoroutine(LoadLevelWithProgress (levelString));
 
		print("Loading level complete");

		b_AsyncLevelLoaded = true;
	}
	
	
	public virtual IEnumerator StartCheckTime(float waitingTime)
	{
		Debug.LogWarning("ASYNC LOAD STARTED - "+"NON USCIRE DAL PLAY MODE FINO A QUANDO NON HA FINITO DI CARICARE LA SCENA O UNITY CRASHA!!!"); //Le versioni pre Unity 4.1 hanno problemi con il Threading Asincrono e possono crashare!
		yield return StartCoroutine(CheckTime(waitingTime));
		b_MinTimeElapsed = true;
	}
	
	/// <summary>
	/// Checks the time elapsed since the startup of the GameObject.
	/// Works just like Time.time, but is seperate so we can still use Time.time in the game itself
	/// for more useful functions.
	/// </summary>
	/// <returns>The time.</returns>
	/// <param name="time">Time.</param>
	public virtual IEnumerator CheckTime(float time)
	{
		//hang around doing nothing until the delay expires.
		while (time > deltaTime) {
			
			yield return null;
			}

	}

	/// <summary>
	/// Loads the level with progress. From the example at Unity's website. Play with minwait time if you need it.
	/// </summary>
	/// <returns>The level with progress.</returns>
	/// <param name="levelToLoad">Level to load.</param>
	public virtual IEnumerator LoadLevelWithProgress(String levelToLoad)
        {
		async = Application.LoadLevelAsync(levelToLoad);
		// While activation is held back, progress stops at 0.9, which is why the loop waits for
		// 0.9 rather than 1.
		async.allowSceneActivation = false;//true per default
			while (async.progress < 0.9f)
				yield return null;
		// Loading completed
    		
        }
	
	

		
		
	
    public virtual void Update ()
    {
			String currentLevel =  Application.loadedLevelName;
			Debug.Log(currentLevel);
			// In any scene other than the loading scene and the target scene, the loader removes
			// itself.
			if(currentLevel!= loadingScene && currentLevel != levelName)
			{
				Debug.Log("Distruggo");
				Destroy(gameObject);
			}
			
			timePassed = Time.time;
			deltaTime = timePassed - startTime;
			
			// The progress is working at about 89%. We can grab that and put it in the 10's to get a progress report from 0-10 instead of a o-1.
			float asyncProgress = async.progress*10;
			
			//Calcolo quanto di tempo hanno impiegato le operazioni asincrone in funzione di deltaTime
			float AsyncLoadStatus = progressUnitAsync*asyncProgress; 
			float progressBarStatus = 0;
			// Until both flags are set, the bar shows load share plus whole seconds elapsed,
			// clamped to 0–1. At progress 0.9 and 1.5 s with minWaitTime 2, this is 0.4 + 0.2 =
			// 0.6.
			if(!b_AsyncLevelLoaded ||!b_MinTimeElapsed)
			{
			 	float deltaTimeInteger = Mathf.Floor(deltaTime);
			
			 	timeStatus = progressUnitTime*deltaTimeInteger;
			
			 	progressBarStatus = AsyncLoadStatus+timeStatus;
			 	progressBarScript.lerpingValue = Mathf.Clamp(progressBarStatus,0,1); //Per applicare i valori al progress bar intermedio
			}
		
			if(b_AsyncLevelLoaded && b_MinTimeElapsed)
			{
				// The scene switch is allowed only once the load and the minimum time have both
				// finished.
				async.allowSceneActivation = true;
			
					
					// Runs only in the target scene, and only until DestroyGameObject sets
					// b_ActivatedGameObject.
					if(!b_ActivatedGameObject && Application.loadedLevelName == levelName)
				{	
					GameObject arCard = GameObject.Find("ARCard");
					ARGameObject arGameObject = (ARGameObject) arCard.GetComponent(typeof(ARGameObject));
					GameObject[] arTracker = arGameObject.ARTracker;
					// The local status restarts at 0 here. Adding 2/length per tracker sums to 2
					// after the loop, which clamps to 1.
					float progressTrackerStatus = 2f/ arTracker.Length;
					
					 
					for(int i=0; i< arTracker.Length; i++)
					{
					
						arTracker[i].gameObject.SetActive(true);
						progressBarStatus = progressBarStatus+ progressTrackerStatus;
						progressBarScript.lerpingValue = Mathf.Clamp(progressBarStatus,0,1);
					}
					
					arGameObject.ARCamera.gameObject.SetActive(true);
					
					// Tear-down waits for the bar's lerp to finish, so the activation loop may
					// repeat on earlier frames.
					if(progressBarScript.lerpingDone)
					{
						gameObject.SetActive(false);
						DestroyGameObject(gameObject, arGameObject.ARCamera.gameObject, arGameObject.ARButton.gameObject);
					}
				}
				
			}
    }
	
	public virtual void DestroyGameObject(GameObject @object, GameObject ARCamera, GameObject ARButton)
	{
		
		// Set first so Update no longer enters the activation branch.
		b_ActivatedGameObject = true;
		
		ARButton.SetActive(true);
		ARCamera.camera.enabled = true;
		
		Destroy(@object);
	}
    public virtual void Main ()
    {
    }
}
