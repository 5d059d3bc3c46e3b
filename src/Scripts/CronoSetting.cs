/*
 * Lets the player set the countdown length with two buttons and stores the result in the shared
 * "Settings" object. Start reads the current seconds, shows them as mm:ss and gives each button a
 * CronoButton carrying its Mode. Update then raycasts each left click and steps the value by five
 * minutes.
 */
using System;
using UnityEngine;

/// <summary>
/// Pairs a scene button with the Mode that Start copies into the CronoButton it adds to that
/// button.
/// </summary>
[System.Serializable]
public class CountDownButton
	{
		public GameObject button;
		
		public Mode mode;
	}
[System.Serializable]
public class CronoSetting : MonoBehaviour
{
	public AudioClip ButtonAudioName  ;
	private AudioSource audioSource;
	
	public CountDownButton ButtonIncrement= new CountDownButton();
	
	public CountDownButton ButtonDecrement= new CountDownButton();
	
	public int MaxCountDownInSec;
	public int MinCountDownInSec;
	private Settings settingsScript;
	private int countDownSeconds; 
	private TextMesh countDown3DTextComp ;
	private MeshRenderer countDownMeshRendererComp;
	
		public virtual void Start ()
    {
		
			GameObject settingsGameObject = GameObject.Find("Settings");
			settingsScript = (Settings)settingsGameObject.GetComponent(typeof(Settings));
			
			countDown3DTextComp = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
			
		
			
			countDownMeshRendererComp = gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
			countDownMeshRendererComp.material.color = new Color(settingsScript.countDownColor[0], settingsScript.countDownColor[1], settingsScript.countDownColor[2]);
			
			countDownSeconds = settingsScript.countDownSeconds;
			String textTime = convertTime(countDownSeconds);
			
			countDown3DTextComp.text = textTime;
		
		
		// Each run of Start adds a new CronoButton by name. Update later reads the type set here.
		CronoButton ci = (CronoButton)ButtonIncrement.button.AddComponent("CronoButton");
		ci.type = ButtonIncrement.mode;
		
		CronoButton cd = (CronoButton)ButtonDecrement.button.AddComponent("CronoButton");
		cd.type = ButtonDecrement.mode;
		
		
		audioSource = (AudioSource) gameObject.AddComponent("AudioSource");
		audioSource.clip = ButtonAudioName;
		
	}

    public virtual void Update ()
    {

	if (Input.GetMouseButtonDown(0)) {
				Mode type;

				RaycastHit hit = new RaycastHit();
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);


				// Physics.Raycast only hits colliders, so each button needs a collider to be
				// clicked.
				if (Physics.Raycast (ray, out hit)) {

						GameObject buttonHit = hit.transform.gameObject; 
						String textTime= null;		

						CronoButton bc = (CronoButton) hit.collider.GetComponent(typeof(CronoButton));
						
						
						// Clicks on objects without a CronoButton are ignored.
						if (bc) {
								type = ((CronoButton) buttonHit.GetComponent(typeof(CronoButton))).type;
						
								if (type == Mode.increment) { 
										print("increment"); 
										// The bound is tested before the 300-second step. With
										// MaxCountDownInSec 1000, a value of 900 still rises to
										// 1200. The minimum check below works the same way.
										if (countDownSeconds < MaxCountDownInSec) {
												countDownSeconds = countDownSeconds + 300;
												settingsScript.countDownSeconds = countDownSeconds;
												settingsScript.timerTime = countDownSeconds;
												textTime = convertTime(countDownSeconds);
												countDown3DTextComp.text = textTime;
												audioSource.Play();
												
												

												
										}
								} else if (type == Mode.decrease) {
										print("decrement");
										if (countDownSeconds > MinCountDownInSec) { 
						
												countDownSeconds = countDownSeconds - 300;
												textTime = convertTime(countDownSeconds);
												settingsScript.countDownSeconds = countDownSeconds;
												settingsScript.timerTime = countDownSeconds;
												countDown3DTextComp.text = textTime;
												audioSource.Play();
												
												
										}
								}
						}
				}
		}
    }
    /// <summary>
    /// Splits whole seconds into zero-padded minutes and seconds: 125 gives "02:05". The padding is
    /// only a minimum width, so 6000 gives "100:00".
    /// </summary>
    public virtual String convertTime(int second)
	{
		
		int mininuti;
		int secondi;

		int timeInSec = Mathf.CeilToInt(second);
        secondi = timeInSec%60;
        mininuti = timeInSec/60;
		return String.Format("{0:00}:{1:00}", mininuti, secondi);
		
	}
    public virtual void Main ()
    {
    }
}
