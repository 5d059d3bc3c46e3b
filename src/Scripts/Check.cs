/*
 * Loads MainScene when the saved Activated value is 1, otherwise CheckScene; an unset key reads as
 * 0.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Check : MonoBehaviour
{
	public bool reset;
	public GameObject checking;
	public string MainScene;
	public string CheckScene;
	
    public virtual void Start ()
    {
		// With reset on, all prefs are wiped, forcing CheckScene.
		if (reset) {
			PlayerPrefs.DeleteAll ();
		}
		int activated_at_beginnig = PlayerPrefs.GetInt("Activated");
		if(activated_at_beginnig == 1)
			Application.LoadLevel(MainScene);
		else
			Application.LoadLevel(CheckScene);
    }
    public virtual void Main ()
    {
    }
}
