using UnityEngine;

public class Player1Script : MonoBehaviour {
	public static int playerScore;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only the two-player mode shows live scores.
		if(TimeVSScript.mode == 2){
			guiText.text = playerScore.ToString();
		}
	}
}
