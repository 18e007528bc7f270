/*
 * Shows one saved best time, in seconds, for a slot chosen by index. Start gives an empty slot a
 * default time, reads the slot back and writes it as rank and mm : ss. PaperScript reads slots
 * 1-3, 11-13 and 21-23 as the top three times for levels 50, 100 and 150.
 */
using UnityEngine;

public class HightScoreScript : MonoBehaviour {

	public int index;
	private int highScore;

	// Use this for initialization
	void Start () {
		// Only indexes 1-3, 11-13 and 21-23 get a default. Any other index is read unseeded and,
		// if unset, reads 0 and shows 00 : 00.
		switch (index) {
		case 1:
			highScore = PlayerPrefs.GetInt ("HighScore1");
			// A stored 0 counts as empty. 8 * 60 is 480 seconds, shown below as 08 : 00. Ranks 2
			// and 3 default to 9 and 10 minutes.
			if(highScore == 0) PlayerPrefs.SetInt("HighScore1", 8 * 60);
			break;
		case 2:
			highScore = PlayerPrefs.GetInt ("HighScore2");
			if(highScore == 0) PlayerPrefs.SetInt("HighScore2", 9 * 60);
			break;
		case 3:
			highScore = PlayerPrefs.GetInt ("HighScore3");
			if(highScore == 0) PlayerPrefs.SetInt("HighScore3", 10 * 60);
			break;
		case 11:
			highScore = PlayerPrefs.GetInt ("HighScore11");
			if(highScore == 0) PlayerPrefs.SetInt("HighScore11", 8 * 60);
			break;
		case 12:
			highScore = PlayerPrefs.GetInt ("HighScore12");
			if(highScore == 0) PlayerPrefs.SetInt("HighScore12", 9 * 60);
			break;
		case 13:
			highScore = PlayerPrefs.GetInt ("HighScore13");
			if(highScore == 0) PlayerPrefs.SetInt("HighScore13", 10 * 60);
			break;
		case 21:
			highScore = PlayerPrefs.GetInt ("HighScore21");
			if(highScore == 0) PlayerPrefs.SetInt("HighScore21", 8 * 60);
			break;
		case 22:
			highScore = PlayerPrefs.GetInt ("HighScore22");
			if(highScore == 0) PlayerPrefs.SetInt("HighScore22", 9 * 60);
			break;
		case 23:
			highScore = PlayerPrefs.GetInt ("HighScore23");
			if(highScore == 0) PlayerPrefs.SetInt("HighScore23", 10 * 60);
			break;
		}
		// The key is built from index, so a default written just above is picked up here.
		highScore = PlayerPrefs.GetInt ("HighScore" + index);
		// index % 10 keeps the rank digit. For example, index 12 holding 545 seconds shows "2."
		// then 09 : 05 (545 / 60 = 9, 545 % 60 = 5).
		guiText.text = index % 10 + ".\t" + string.Format ("{0:00} : {1:00}", highScore / 60, highScore % 60);
	}

	/// <summary>
	/// Writes all nine defaults unconditionally, so any saved times are replaced by the values
	/// Start uses for empty slots.
	/// </summary>
	void init(){
		PlayerPrefs.SetInt ("HighScore1", 8 * 60);
		PlayerPrefs.SetInt ("HighScore2", 9 * 60);
		PlayerPrefs.SetInt ("HighScore3", 10 * 60);
		
		PlayerPrefs.SetInt ("HighScore11", 8 * 60);
		PlayerPrefs.SetInt ("HighScore12", 9 * 60);
		PlayerPrefs.SetInt ("HighScore13", 10 * 60);
		
		PlayerPrefs.SetInt ("HighScore21", 8 * 60);
		PlayerPrefs.SetInt ("HighScore22", 9 * 60);
		PlayerPrefs.SetInt ("HighScore23", 10 * 60);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
