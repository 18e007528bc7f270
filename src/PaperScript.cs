/*
 * Builds and runs one round of the number hunt. Start reads the menu choices from PlayerPrefs,
 * resets the shared static flags and scores, and scatters MAX_NUMBER numbered GUIText objects at
 * random, non-overlapping spots, each with a NumberScript. NumberScript and TimerScript report the
 * outcome through isWin, isLose and playerScore. Update then shows the result, requests an
 * interstitial and, after a solo win, inserts the time into the level's three best times.
 */
using UnityEngine;

public class PaperScript : MonoBehaviour {
	const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";
	const string INTERSTITIAL_ID = "ca-app-pub-0000000000000000/1111111111";

	/// <summary>
	/// NumberScript and TimerScript set these flags. Start clears both so a reloaded round begins
	/// fresh.
	/// </summary>
	public static bool isWin;
	public static bool isLose;
	
	private GameObject[] gObjects;
	private GUIText[] numbers;
	private Vector2[] matrixLocation;

	public Font font;
	public GUIText winText;
	public GUIText loseText;
	public GUIText highScoreText;
	private NumberScript numberScript;

	/// <summary>
	/// Finish time in seconds, where lower is better. NumberScript writes it on a win and
	/// TimerScript on a loss.
	/// </summary>
	public static int playerScore;
	private int highScore1;
	private int highScore2;
	private int highScore3;
	
	private int mode;
	private int level;
	private int color;

	public GameObject buttonBlue;
	public GameObject buttonRed;
	public GUIText P1;
	public GUIText P2;
	
	public GUIText guideText;
	public GUIText replayText;

	/// <summary>
	/// Minimum spacing between two numbers. A spot closer than both limits on both axes to a placed
	/// number is rejected.
	/// </summary>
	private float MIN_X_DISTANCE = 0.055f;
	private float MIN_Y_DISTANCE = 0.039f;
	/// <summary>
	/// Overwritten from "MaxNumber" in Start. NumberScript compares against it to spot the last
	/// number.
	/// </summary>
	public static int MAX_NUMBER = 10;
	/// <summary>
	/// Numbers are placed within x 0.04 to 0.9 and y 0.18 to 0.9 of the viewport.
	/// </summary>
	private static float MAX_X = 0.9f;
	private static float MAX_Y = 0.9f;
	private static float MIN_X = 0.04f;
	private static float MIN_Y = 0.18f;

	/// <summary>
	/// Font-size divisor. For example, a 720-pixel short screen side gives 720 / 20 = 36.
	/// </summary>
	public int duration = 20;
	
	/// <summary>
	/// With color 1, every number uses element 0 (black). With color 2, each number picks a random
	/// element.
	/// </summary>
	private Color[] colorNumber = {Color.black, Color.green, Color.magenta, Color.grey, Color.white};

	
	private AdMobPlugin admob;

	/// <summary>
	/// The banner is set up in Awake, which runs before any Update can call RequestInterstitial.
	/// </summary>
	void Awake()
	{
		admob = GetComponent<AdMobPlugin>();
		
		// create our smart banner (no test mode) with interstitial Id
		// banner/interstitial will NOT show automatically.
		admob.CreateBanner( AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, false, INTERSTITIAL_ID, false );
		// loads Banner
		admob.RequestAd();
		admob.ShowBanner ();
	}

	// Use this for initialization
	void Start () {
		// Time.timeScale is global and survives scene loads, so this undoes the pause left by the
		// previous round's end.
		Time.timeScale = 1;
		guideText.text = string.Empty;
		loseText.text = string.Empty;
		winText.text = string.Empty;
		P1.text = "0";
		P2.text = "0";
		
		// Every round searches from 1 upward, and NumberScript advances this key.
		PlayerPrefs.SetInt ("FindNumber", 1);
		isLose = false;
		isWin = false;
		
		// With no stored level this reads 0. The arrays are then empty, no numbers appear, and the
		// best times stay 0.
		MAX_NUMBER = PlayerPrefs.GetInt ("MaxNumber");
		mode = PlayerPrefs.GetInt ("Mode");
		color = PlayerPrefs.GetInt("Color");
		level = PlayerPrefs.GetInt ("MaxNumber");
		Player1Script.playerScore = 0;
		Player2Script.playerScore = 0;
		TimeVSScript.player = 1;
		TimeVSScript.timer = 6; 
		// Loads the three best times for the chosen level. Keys 1-3, 11-13 and 21-23 belong to
		// levels 50, 100 and 150.
		switch (level) {
		case 50:
			highScore1 = PlayerPrefs.GetInt ("HighScore1");
			highScore2 = PlayerPrefs.GetInt ("HighScore2");
			highScore3 = PlayerPrefs.GetInt ("HighScore3");
			break;
		case 100:
			highScore1 = PlayerPrefs.GetInt ("HighScore11");
			highScore2 = PlayerPrefs.GetInt ("HighScore12");
			highScore3 = PlayerPrefs.GetInt ("HighScore13");
			break;
		case 150:
			highScore1 = PlayerPrefs.GetInt ("HighScore21");
			highScore2 = PlayerPrefs.GetInt ("HighScore22");
			highScore3 = PlayerPrefs.GetInt ("HighScore23");
			break;
		}
		
		gObjects = new GameObject[MAX_NUMBER];
		numbers = new GUIText[MAX_NUMBER];
		matrixLocation = new Vector2[MAX_NUMBER];
		
		// Mode 1 is solo play. It shows the top time, clears the two-player texts and moves both
		// player buttons to z = 10.
		if (mode == 1) {
			highScoreText.text = "High Score : " + string.Format("{0:00}:{1:00}", highScore1/60, highScore1%60);
			P1.text = string.Empty;
			P2.text = string.Empty;
			guideText.text = string.Empty;
			Vector3 position1 = buttonBlue.transform.position;
			position1.z = 10;
			buttonBlue.transform.position = position1;
			Vector3 position2 = buttonRed.transform.position;
			position2.z = 10;
			buttonRed.transform.position = position2;
		}
		int index = 0;

		// i advances only when a spot is accepted, so random spots are retried until all
		// MAX_NUMBER numbers are placed.
		for(int i=0; i<MAX_NUMBER; ) {
			float randX = Random.Range(MIN_X, MAX_X);
			float randY = Random.Range(MIN_Y, MAX_Y);
			if(checkCollapse(randX, randY) == false)
			{
				gObjects[i] = new GameObject("GameObject"+i);
				matrixLocation[i].x = randX;
				matrixLocation[i].y = randY;
				numbers[i] = gObjects[i].AddComponent<GUIText>();
				numbers[i].font = font;
				// The integer Range excludes its upper bound, giving an index from 0 to 4.
				if(color == 2) index = Random.Range(0, colorNumber.Length);
				numbers[i].color = colorNumber[index];
				numbers[i].fontSize = Mathf.Min(Screen.height, Screen.width) / duration;
				numbers[i].fontStyle = FontStyle.Bold;
				
				numbers[i].transform.position = new Vector3(randX , randY, 0);
				// One-digit values get a leading zero, so 7 becomes "\t\t07\t\t". NumberScript
				// parses this text back.
				if(i+1 < 10)
					numbers[i].text = "\t\t0" + (i+1) + "\t\t";
				else
					numbers[i].text = "\t\t" + (i+1) + "\t\t";
				numberScript = gObjects[i].AddComponent<NumberScript>();
				i++;
			}
		}
	}
	

	/// <summary>
	/// Returns true when the candidate is within both minimum distances of a placed number. Slots
	/// fill in order, so the first unset slot ends the scan. For example, (0.50, 0.50) against a
	/// placed (0.52, 0.53) differs by 0.02 and 0.03, both under the limits, so it is rejected.
	/// </summary>
	public bool checkCollapse(float randX, float randY){
		for (int i = 0; i < MAX_NUMBER; i++) {
			if(matrixLocation[i].x != 0 && matrixLocation[i].y != 0){
				if(Mathf.Abs(randX - matrixLocation[i].x) < MIN_X_DISTANCE && Mathf.Abs(randY - matrixLocation[i].y) < MIN_Y_DISTANCE){
					return true;
				}
			}
			else break;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
		if (mode == 1) {
			// Checked before the pause test because the timer pauses the game while raising the
			// loss, which stays raised until the next round so taps stay ignored; it is shown once.
			if (isLose && loseText.text == string.Empty) {
				loseText.text = "YOU LOSE";
				admob.RequestInterstitial();
			}
			
			// Once a win or loss pauses the game, nothing below runs again this round.
			if (Time.timeScale == 0)
				return;		
			
			// Clearing the flag and pausing together make the best-time update run once.
			if (isWin) {
				isWin = false;
				
				winText.text = "YOU WIN";
				admob.RequestInterstitial();
				
				Time.timeScale = 0;
				
				// Inserts the time into the sorted list and shifts slower entries down. For
				// example, 300, 400, 500 with a new 350 becomes 300, 350, 400.
				switch (level) {
				case 50:
					if (playerScore < highScore1) {
						PlayerPrefs.SetInt ("HighScore3", highScore2);
						PlayerPrefs.SetInt ("HighScore2", highScore1);
						PlayerPrefs.SetInt ("HighScore1", playerScore);
					} else if (playerScore < highScore2) {
						PlayerPrefs.SetInt ("HighScore3", highScore2);
						PlayerPrefs.SetInt ("HighScore2", playerScore);
					} else if (playerScore < highScore3) {
						PlayerPrefs.SetInt ("HighScore3", playerScore);
					}
					break;
				case 100:
					if (playerScore < highScore1) {
						PlayerPrefs.SetInt ("HighScore13", highScore2);
						PlayerPrefs.SetInt ("HighScore12", highScore1);
						PlayerPrefs.SetInt ("HighScore11", playerScore);
					} else if (playerScore < highScore2) {
						PlayerPrefs.SetInt ("HighScore13", highScore2);
						PlayerPrefs.SetInt ("HighScore12", playerScore);
					} else if (playerScore < highScore3) {
						PlayerPrefs.SetInt ("HighScore13", playerScore);
					}
					break;
				case 150:
					if (playerScore < highScore1) {
						PlayerPrefs.SetInt ("HighScore23", highScore2);
						PlayerPrefs.SetInt ("HighScore22", highScore1);
						PlayerPrefs.SetInt ("HighScore21", playerScore);
					} else if (playerScore < highScore2) {
						PlayerPrefs.SetInt ("HighScore23", highScore2);
						PlayerPrefs.SetInt ("HighScore22", playerScore);
					} else if (playerScore < highScore3) {
						PlayerPrefs.SetInt ("HighScore23", playerScore);
					}
					break;
				}
			}
		}
		else{
			// In versus mode, an interstitial is requested while TimeVSScript's end flag is set.
			if(TimeVSScript.isEndVS){
				admob.RequestInterstitial();
			}
		}
	}	

	/// <summary>
	/// Subscribes to the static event only while enabled, so no handler is left behind after the
	/// object is disabled.
	/// </summary>
	private void OnEnable()
	{
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}
	
	private void OnDisable()
	{
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}
	
	/// <summary>
	/// Shows an interstitial as soon as one finishes loading, so a request is enough to make it
	/// appear.
	/// </summary>
	private void HandleInterstitialLoaded()
	{
		admob.ShowInterstitial();
	}	
}
