/*
 * On start, finds the "Settings" object and calls resetTimer, so loading this scene resets the
 * shared timer.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MainReset : MonoBehaviour
{
	private Settings settingsScript;
    public virtual void Start ()
    {
		GameObject settingsGameObject = GameObject.Find("Settings");
		settingsScript = (Settings)settingsGameObject.GetComponent(typeof(Settings));
		settingsScript.resetTimer();
    }
    public virtual void Main ()
    {
    }
}
