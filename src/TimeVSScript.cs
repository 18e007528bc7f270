/*
 * Runs the two-player game when the stored mode is 2. Turns alternate between player 1 (red) and
 * player 2 (blue), each counted down on this text. When isEndVS is raised, the two static scores
 * are compared, the winner is announced and the game pauses.
 */
using UnityEngine;

public class TimeVSScript : MonoBehaviour {

	public Animator buttonRed;
	public Animator buttonBlue;
	public GUIText redScoreText;
	public GUIText blueScoreText;
	public static int mode;
	public static int player = 1;		//Player1 = 1 , Player2 = 2
	public static bool isEndVS;
	/// <summary>
	/// PaperScript resets this to 6 at round start. A value of exactly 6 marks a turn's first
	/// frame.
	/// </summary>
	public static float timer = 6;
	// Use this for initialization
	void Start () {
		mode = PlayerPrefs.GetInt ("Mode");
	}
	
	// Update is called once per frame
	void Update () {
		// Any other mode leaves this text and the turn state untouched.
		if (mode == 2) {
			if (Time.timeScale == 0){
				return;
			}
			if (isEndVS) {
				int player1Score = Player1Script.playerScore;
				int player2Score = Player2Script.playerScore;
				Vector3 scorePosition = guiText.transform.position; 
				// Positions the message horizontally. The shorter "Even!!!" is placed at 0.4
				// instead of 0.31.
				scorePosition.x = 0.31f;
				if (player1Score > player2Score) {
					guiText.text = "Red Player Win!!!";
					guiText.color = Color.red;
				} else if (player1Score == player2Score) {
					guiText.text = "Even!!!";
					scorePosition.x = 0.4f;
				} else {
					guiText.text = "Blue Player Win!!!";
					guiText.color = Color.blue;
				}
				guiText.transform.position = scorePosition;
				player = 1;
				isEndVS = false;
				Time.timeScale = 0;
			} else {
				// The value is exactly 6 only on a turn's first frame, so the button animation and
				// color change happen once per turn.
				if (timer == 6) {
					if (player == 1) {
						buttonRed.SetTrigger ("RedButtonTrigger");
						guiText.color = Color.red;
					} else {
						buttonBlue.SetTrigger ("BlueButtonTrigger");
						guiText.color = Color.blue;
					}
				}
		
				timer -= Time.deltaTime;
				// The cast truncates. Starting at 6, the text counts 5, 4, 3, 2, 1, and once timer
				// drops below 1 (for example 0.98 gives 0) the turn passes to the other player.
				int seconds = (int)timer % 60;
				if (timer >= 0) {
					guiText.text = seconds.ToString ();
				}
				if (seconds == 0) {
					timer = 6;
					if (player == 1) {
						player = 2;
					} else {
						player = 1;
					}
				}
			}
		}
	}
}
