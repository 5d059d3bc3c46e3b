/*
 * At Start, turns each configured Player entry into a PlayerButton on its button object. On each
 * left click it raycasts from the main camera. A hit on a PlayerButton with a non-zero number
 * copies that number and time into the Settings object's playerNumber and countDownSeconds, plays
 * the click sound and loads scene.
 */
using UnityEngine;

public class PlayerSetting : MonoBehaviour
{

	public string scene;

	public Player[] player;

	public  AudioClip ButtonAudioName;

	AudioSource audioSource;

	Settings settingsScript;
	
	// Use this for initialization
	void Start ()
	{
		// Needs a scene object named Settings carrying a Settings component.
		GameObject settingsObj = GameObject.Find("Settings");
		settingsScript = (Settings)settingsObj.GetComponent(typeof(Settings));
		
		for (int i = 0; i < player.Length; i++) {
			GameObject button = player[i].button;
			PlayerButton  pb = (PlayerButton) button.AddComponent("PlayerButton");
			pb.PlayerNumber = player[i].playerNumber;
			pb.TimeForPlayers = player[i].timeForPlayers;
		}
		audioSource = ( AudioSource )transform.gameObject.AddComponent( "AudioSource" );
		audioSource.clip = ButtonAudioName;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown( 0 )) {
			RaycastHit hit = new RaycastHit();
			
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit)) {
				GameObject goHit = hit.transform.gameObject;
				
				if( (PlayerButton)goHit.GetComponent(typeof(PlayerButton)) != null ){
					
					int pNum = ((PlayerButton)goHit.GetComponent(typeof(PlayerButton))).PlayerNumber;
					
					// A number of 0 is ignored, leaving settings unchanged and the scene loaded.
					if ( pNum != 0 )
					{
						settingsScript.playerNumber = pNum; 
						settingsScript.countDownSeconds = ((PlayerButton)goHit.GetComponent(typeof(PlayerButton))).TimeForPlayers;
						audioSource.Play();
						Application.LoadLevel( scene );
						
					}				
				}
			}
		}	
	}
}
