using UnityEngine;

public class ReplayScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.None)){
			if( guiText.HitTest( Input.mousePosition ))
			{
				guiText.text = string.Empty;
				// The static timer keeps counting across loads unless cleared before the restart.
				TimerScript.timer = 0;
				Application.LoadLevel("FindNumber");
			}
		}	
	}
}
