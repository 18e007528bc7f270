/*
 * Counts up the solo round's elapsed time while the game is unpaused and shows it as mm:ss. In
 * mode 2 it does nothing. At the level's limit (8, 12 or 15 minutes for 50, 100 or 150 numbers),
 * it pauses the game and reports a loss to PaperScript with that time.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {


	private int duration = 12;
	/// <summary>
	/// Static, so ReplayScript and QuitScript can reset it to 0 before reloading. Start here does
	/// not reset it.
	/// </summary>
	public static float timer ;
	private int maxNumber;
	private int mode;
	
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		mode = PlayerPrefs.GetInt ("Mode");
		maxNumber = PlayerPrefs.GetInt ("MaxNumber");
		guiText.fontSize = Mathf.Min(Screen.height, Screen.width) / duration;
	}
	
	// Update is called once per frame
	void Update () {
		if (mode == 2) {
			return;	
		}
		if (Time.timeScale == 0){
			return;
		}
		timer += Time.deltaTime;
		int min = (int)timer/60;
		int seconds = (int)timer%60;
		
		if (mode == 1) {
			switch(maxNumber){
			case 50:
				// The check holds for the whole second that reads 08:00. For example, 480.3
				// seconds gives min 8 and seconds 0, and 480 is stored.
				if (min == 8 && seconds == 0) {
					Time.timeScale = 0;
					PaperScript.isLose = true;
					PaperScript.playerScore = min*60 + seconds;
				}
				break;
			case 100:
				if (min == 12 && seconds == 0) {
					Time.timeScale = 0;
					PaperScript.isLose = true;
					PaperScript.playerScore = min*60 + seconds;
				}
				break;
			case 150:
				if (min == 15 && seconds == 0) {
					Time.timeScale = 0;
					PaperScript.isLose = true;
					PaperScript.playerScore = min*60 + seconds;
				}
				break;
			}
		}
		if (timer > 0) {
			guiText.text = string.Format ("{0:00}:{1:00}", min, seconds);
		}
	}
}
