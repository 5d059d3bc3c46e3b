/*
 * Shows the shared countdown from the "Settings" object as 3D text coloured from its
 * countDownColor, and starts the timer if it is not already running.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CountDown : MonoBehaviour
{
	private Settings settingsScript;
	private TextMesh countDown3DTextComp ;
	private MeshRenderer countDownMeshRendererComp;
	
	private bool b_timerStarted;

	

    public virtual void Start ()
    {
		
			GameObject settingsGameObject = GameObject.Find("Settings");
			settingsScript = (Settings)settingsGameObject.GetComponent(typeof(Settings));
		
			countDown3DTextComp = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
			
			
			countDownMeshRendererComp = gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
			countDownMeshRendererComp.material.color = new Color(settingsScript.countDownColor[0], settingsScript.countDownColor[1], settingsScript.countDownColor[2]);
			
			// An already active countdown is not started again. Otherwise the return value of
			// startTimer decides whether Update copies Settings.textTime into the text each frame.
			b_timerStarted = settingsScript.b_isCountDownActive;
			
			if(!b_timerStarted)
			b_timerStarted = settingsScript.startTimer();
    }
	
    public virtual void Update()
    {
		
		if(b_timerStarted)
		countDown3DTextComp.text = settingsScript.textTime;
    }
    public virtual void Main()
    {
    }
}
