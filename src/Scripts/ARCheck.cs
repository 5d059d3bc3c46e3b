using System;
using UnityEngine;

[System.Serializable]
public class ARCheck : MonoBehaviour
{
	public GameObject ButtonCamera;
	
    public virtual void Start ()
    {
    }
    public virtual void Update ()
    {
		    Vector3 planeSize = transform.renderer.bounds.size;
            Vector3 planeScale = transform.localScale;

            float screenHeight = Screen.height/4;
            
            float planeHeight = screenHeight/2;
    
            // set the ar plane position to the bottom of the screen
            transform.position = ButtonCamera.camera.ScreenToWorldPoint( new Vector3(ButtonCamera.transform.position.x, ButtonCamera.transform.position.y, ButtonCamera.camera.nearClipPlane + 1));
            
            // set the screen lock position to the bottom of the screen
            ButtonCamera.transform.position = new Vector3( Screen.width / 2,  Screen.height/4 - planeHeight, 0f );
			
    }
    public virtual void Main ()
    {
    }
}
