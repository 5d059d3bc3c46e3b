using UnityEngine;

public class ProgressBar : MonoBehaviour {
	
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	public float lerpingValue;
	public bool lerpingDone;
	public float lerpSpeed = 0.5f;
	
	private float actualLerpingValue;
	
	private Shader shader;
	
	// Use this for initialization
	void Start () {
		shader = Shader.Find("Custom/ProgressBar");
		
		renderer.material.SetFloat("_Progress",0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		// Calculate index
		int index = (int)(Time.time * framesPerSecond);
		// repeat when exhausting all frames
		index = index % (uvAnimationTileX * uvAnimationTileY);
		
		// Size of every tile
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		// Split into horizontal and vertical index
    	int uIndex = index % uvAnimationTileX;
    	int vIndex = index / uvAnimationTileX;
    	
    	// Build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);
		
		lerpProgress();
		
		if(actualLerpingValue >= 0.9999f)
			lerpingDone = true;
		
	}
	
	public void lerpProgress(){
		if(lerpingValue > actualLerpingValue){
			actualLerpingValue = Mathf.Lerp(actualLerpingValue, lerpingValue, lerpSpeed);
		
			renderer.material.SetFloat("_Progress", actualLerpingValue);
		}
	}
}
