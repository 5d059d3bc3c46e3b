using UnityEngine;

public class TextWrap : MonoBehaviour
{
	
	 TextMesh textComp;

	public float textWidth;
	
	// Use this for initialization
	void Start ()
	{
		textComp = (TextMesh)transform.gameObject.GetComponent("TextMesh");
		        
		Debug.Log(textComp.text);
		
		FormatText(textComp, textWidth);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public static void FormatText(TextMesh textObj, float desiredWidthOfMesh) {
		
		string[] tokens = textObj.text.Split(' ');
		
		string newText = string.Empty;
		
		string temptext = string.Empty;
		
		// The following could fail horribly in arabic / hebrew text.
		for (int i = 0;i<tokens.Length;i++) {
			
			temptext = temptext + tokens[i] + ' ';
			
			textObj.text = temptext;
			
			// Let's zero the rotation temporarily. 
			Quaternion savedRotation = textObj.transform.rotation;
			
			textObj.transform.rotation = Quaternion.identity;
			
			float width = textObj.renderer.bounds.size.x;
			
			textObj.transform.rotation = savedRotation;
			
			if (width > desiredWidthOfMesh) {
				temptext = tokens[i] + ' ';
				
				newText = newText + "\n" + tokens[i] + ' ';
			} else {
				
				newText = newText + tokens[i] + ' ';
			}
			
			
		}
		
		textObj.text = newText;
	}

}
