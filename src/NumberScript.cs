/*
 * Added at runtime to each number PaperScript creates. A click on a number counts only if the
 * number equals the stored "FindNumber", which then goes up by one.
 */
using UnityEngine;

public class NumberScript : MonoBehaviour {
	
	private int mode;
	// Use this for initialization
	void Start () {
		// Cached once, because the mode only changes between scenes.
		mode = PlayerPrefs.GetInt ("Mode");
	}
	
	// Update is called once per frame
	void Update () {
		// After a win or loss, further clicks are ignored.
		if (PaperScript.isLose || PaperScript.isWin) {
			Debug.Log ("return");
			return;
		}
		if ( Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.None)){
			if(!name.Equals("Paper") && guiText.HitTest( Input.mousePosition ))
			{
				// int.Parse allows whitespace around the digits, so the padded text "\t\t07\t\t"
				// parses to 7.
				int value = int.Parse(guiText.text);
				int findNumber = PlayerPrefs.GetInt("FindNumber");
				if (value == findNumber) {
					PlayerPrefs.SetInt("FindNumber", value + 1);
					if(mode == 1){
						guiText.color = Color.red;
					}
					else if(TimeVSScript.player == 1){
						Player1Script.playerScore++;
						guiText.color = Color.red;
					}
					else{
						Player2Script.playerScore++;
						guiText.color = Color.blue;
					}
					// Finding the last number ends the round. Solo play stores the elapsed seconds
					// as the score; versus play hands the result to TimeVSScript.
					if (value == PaperScript.MAX_NUMBER){
						if(mode == 1){
							PaperScript.isWin = true;
							PaperScript.playerScore = (int)TimerScript.timer;
						}
						else{
							TimeVSScript.isEndVS = true;
						}
					}
				}
			}
		}	
	}
}
