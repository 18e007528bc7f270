using UnityEngine;

/// <summary>
/// Loads the game scene when this label is tapped.
/// </summary>
public class StartScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.None)){
			if( guiText.HitTest( Input.mousePosition ))
			{
				guiText.color = Color.red;
				Application.LoadLevel("FindNumber");
			}
		}	
	}
}
