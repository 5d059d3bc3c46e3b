/*
 * Shows a plane with one of two materials and pushes a heart object to a depth offset from
 * planeBlack, then hides it and restores the heart. Start records the heart's position for that
 * restore, and b_isActivated turns repeated activate or deactivate calls into no-ops.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AudioPlane : MonoBehaviour
{
	public Material buonoMaterial;
	public Material  cattivoMaterial ;
	
	public GameObject heart;
	
	public float heartZTranslation;
	
	public GameObject audioPlane;
	
	public GameObject planeBlack;
	
	private Vector3 heartInitialPosition;
	private bool b_isActivated;
	
	
	
	
    public virtual void activatePlane(int type)
    {
	   if(!b_isActivated)
	   {
		   b_isActivated = true;
		    // Type 1 picks buonoMaterial; any other value, such as 0 or 2, picks cattivoMaterial.
		    if(type == 1)
		   	audioPlane.transform.renderer.material = buonoMaterial; 
		   else
		   	audioPlane.transform.renderer.material = cattivoMaterial; 
		
		   // Keeps the saved x and y but sets z to planeBlack's z plus heartZTranslation.
		   heart.transform.position = new Vector3(heartInitialPosition.x,heartInitialPosition.y, (planeBlack.transform.position.z+heartZTranslation));
		  
		   audioPlane.SetActive(true);
	   }
    }
    public virtual void deactivatePlane()
    {
		if(b_isActivated)
		{
			audioPlane.SetActive(false);
			heart.transform.position = heartInitialPosition;
			b_isActivated = false;
		}
		
    }
    public virtual void Start ()
    {
			heartInitialPosition = heart.transform.position;
    }
	
	
	
    public virtual void Main ()
    {
    }
}
