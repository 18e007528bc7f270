using UnityEngine;

public class QuitScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.None)){
			if( guiText.HitTest( Input.mousePosition ))
			{

				// Every quit button except QuitMain closes the app; QuitMain resets the clock and
				// loads scene 0.
				if(!name.Equals("QuitMain")){
					Application.Quit();
				}
				else{
					// The timer is static and outlives scene loads, so it is zeroed here.
					TimerScript.timer = 0;
					Application.LoadLevel(0);
				}
				guiText.color = Color.red;
			}
		}	
	}
}
