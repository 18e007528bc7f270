// The game's jobs, through the scenes as the start builds them, at a fixed frame time. The
// engine's state is static, so the tests run one at a time.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The scenes are rebuilt from the menu for each test, and every record, clock and flag these tests
/// set lives in static fields that carry over from one test to the next.
/// </summary>
public class GameTests {
	/// <summary>
	/// One frame of a 30-per-second run; a tap costs two of them, 1/15 s of game time.
	/// </summary>
	const float Frame = 1 / 30f;

	// A new run's menu, with no records kept, as the game starts.
	public GameTests () {
		// Missing keys read as 0, so every record starts out empty.
		PlayerPrefs.DeleteAll ();
		Application.isQuitting = false;
		// The solo clock is static and would otherwise keep the time of the last test.
		TimerScript.timer = 0;
		Host.LoadLevel (0);
		// One frame so that the menu's scripts get Awake and Start before the first tap.
		Run (Frame);
	}

	static void Run (float seconds, float frame = Frame) {
		// Time adds up in floats, so Run (Frame) is exactly one frame and Run (4) about 120.
		for (float time = 0; time < seconds; time += frame) Host.Frame (frame);
	}

	// A click on one frame, and one more so that a level it loads has started.
	static void Click (Vector3 point) {
		Host.Frame (Frame, point);
		Host.Frame (Frame);
	}

	/// <summary>
	/// A text that no label reads gives null, and Centre then throws, failing the test.
	/// </summary>
	static void Tap (string text) { Click (Host.Centre (Host.Label (text))); }

	static Color ColorOf (string text) { return Host.Label (text).color; }

	static GUIText[] Numbers () {
		// In order made, which test 533 shows runs from 1 upwards.
		return Object.FindObjectsOfType<NumberScript> ().Select (number => number.guiText).ToArray ();
	}

	static AdMobPlugin Ads () { return Object.FindObjectsOfType<AdMobPlugin> ().Single (); }

	static Animator Button (string name) { return Object.FindObjectsOfType<Animator> ().Single (button => button.name == name); }

	static GUIText Turn () { return Object.FindObjectsOfType<TimeVSScript> ().Single ().guiText; }

	/// <summary>
	/// With no choices the menu's defaults stand, which the solo test finds to be 50 black numbers.
	/// </summary>
	static void StartRound (params string[] choices) {
		foreach (string choice in choices) Tap (choice);
		Tap ("Start");
	}

	static void FindAll () {
		// Trimmed, "\t\t07\t\t" becomes "07", so each tap is the next number in turn.
		foreach (GUIText number in Numbers ()) Tap (number.text.Trim ());
	}

	[Fact]
	public void MenuShowsTheRecordsAndStartsTheChosenRound () {
		for (int rank = 1; rank <= 3; rank++)
			Assert.Equal (3, Object.FindObjectsOfType<GUIText> ().Count (label => label.text == rank + ".\t" + (7 + rank).ToString ("00") + " : 00"));
		Tap ("Two players");
		Tap ("150");
		Tap ("Mixed");
		// The chosen label of each group turns red and the others blue.
		Assert.Equal (new[] { Color.blue, Color.red }, new[] { ColorOf ("Solo"), ColorOf ("Two players") });
		Assert.Equal (new[] { Color.blue, Color.blue, Color.red }, new[] { ColorOf ("50"), ColorOf ("100"), ColorOf ("150") });
		Assert.Equal (new[] { Color.blue, Color.red }, new[] { ColorOf ("One colour"), ColorOf ("Mixed") });

		Tap ("Start");
		GUIText[] numbers = Numbers ();
		Assert.Equal (Enumerable.Range (1, 150).Select (n => "\t\t" + n.ToString ("00") + "\t\t"), numbers.Select (number => number.text));
		Assert.All (numbers, number => Assert.Contains (number.color, new[] { Color.black, Color.green, Color.magenta, Color.grey, Color.white }));
		Assert.True (numbers.Select (number => number.color).Distinct ().Count () > 1);
		Assert.True (Ads ().bannerShown);
	}

	[Fact]
	public void SoloSetupPlacesApartBlackNumbersWithTheBestTime () {
		StartRound ();
		GUIText[] numbers = Numbers ();
		Assert.Equal (50, numbers.Length);
		Assert.All (numbers, number => Assert.Equal (Color.black, number.color));
		foreach (GUIText a in numbers)
			foreach (GUIText b in numbers.Where (b => b != a))
				Assert.False (Mathf.Abs (a.transform.position.x - b.transform.position.x) < 0.055f && Mathf.Abs (a.transform.position.y - b.transform.position.y) < 0.039f);
		// With no records kept, the best reads eight minutes, the limit at which the solo clock
		// stops.
		Assert.NotNull (Host.Label ("High Score : 08:00"));
		Assert.Equal (10, Button ("ButtonRed").transform.position.z);
		Assert.Equal (10, Button ("ButtonBlue").transform.position.z);
		Assert.Null (Host.Label ("0"));
		Assert.True (Ads ().bannerShown);
	}

	[Fact]
	public void OnlyTheNextNumberCounts () {
		StartRound ();
		Tap ("02");
		Assert.Equal (Color.black, ColorOf ("02"));
		Tap ("01");
		Tap ("03");
		Tap ("02");
		Assert.Equal (new[] { Color.red, Color.red, Color.black }, new[] { ColorOf ("01"), ColorOf ("02"), ColorOf ("03") });
	}

	[Fact]
	public void SoloClockCountsUp () {
		StartRound ();
		Run (65);
		Assert.Equal ("01:05", Object.FindObjectsOfType<TimerScript> ().Single ().guiText.text);
	}

	[Fact]
	public void SoloWinStopsTheClockAndFilesTheTime () {
		StartRound ();
		// 20 s plus 50 taps of two frames, about 3.3 s, is filed as 00:23.
		Run (20);
		FindAll ();
		Assert.NotNull (Host.Label ("YOU WIN"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Ads ().interstitialsShown);
		string clock = Object.FindObjectsOfType<TimerScript> ().Single ().guiText.text;
		// With timeScale 0, deltaTime is 0, so the clock cannot move.
		Run (2);
		Assert.Equal (clock, Object.FindObjectsOfType<TimerScript> ().Single ().guiText.text);

		Tap ("Menu");
		Assert.NotNull (Host.Label ("1.\t00 : 23"));
		Assert.NotNull (Host.Label ("2.\t08 : 00"));
	}

	[Fact]
	public void RecordsShiftDownFromThePlaceOfTheNewTime () {
		// Against records of 10, 20 and 30, the new time takes its place and the lower ones shift
		// down, the last dropping out; 35 beats none.
		var cases = new[] {
			new { time = 5, records = new[] { 5, 10, 20 } },
			new { time = 15, records = new[] { 10, 15, 20 } },
			new { time = 25, records = new[] { 10, 20, 25 } },
			new { time = 35, records = new[] { 10, 20, 30 } },
		};
		foreach (var round in cases) {
			PlayerPrefs.SetInt ("HighScore1", 10);
			PlayerPrefs.SetInt ("HighScore2", 20);
			PlayerPrefs.SetInt ("HighScore3", 30);
			// Loads the game directly, lets it start for one frame, then sets the win by hand for
			// the next frame to act on.
			Host.LoadLevel ("FindNumber");
			Run (Frame);
			PaperScript.playerScore = round.time;
			PaperScript.isWin = true;
			Run (Frame);
			Assert.Equal (round.records, new[] { 1, 2, 3 }.Select (rank => PlayerPrefs.GetInt ("HighScore" + rank)));
		}
	}

	[Fact]
	public void SoloTimeOutLosesOnce () {
		StartRound ();
		// 962 half-second frames pass the 480 s limit.
		Run (481, 0.5f);
		Assert.NotNull (Host.Label ("YOU LOSE"));
		Assert.Equal ("08:00", Object.FindObjectsOfType<TimerScript> ().Single ().guiText.text);
		// After a loss, taps no longer count.
		Tap ("01");
		Assert.Equal (Color.black, ColorOf ("01"));
		// More frames after the loss must not show a second interstitial.
		Run (1);
		Assert.Equal (1, Ads ().interstitialsShown);
	}

	[Fact]
	public void TurnsPassAboutEveryFiveSeconds () {
		StartRound ("Two players");
		Assert.Equal (("5", Color.red, "RedButtonTrigger"), (Turn ().text, Turn ().color, Button ("ButtonRed").trigger));
		// The count goes down from 5, so after 4 s it reads 1.
		Run (4);
		Assert.Equal ("1", Turn ().text);
		// By 5.5 s the turn has passed to blue and the count starts again.
		Run (1.5f);
		Assert.Equal (("5", Color.blue, "BlueButtonTrigger"), (Turn ().text, Turn ().color, Button ("ButtonBlue").trigger));
	}

	[Fact]
	public void NumbersScoreForThePlayerWhoseTurnItIs () {
		StartRound ("Two players");
		Tap ("01");
		// Five seconds hands the turn to blue, so 02 and 03 score for blue, 1 to 2.
		Run (5);
		Tap ("02");
		Tap ("03");
		Assert.Equal (("1", "2"), (Object.FindObjectsOfType<Player1Script> ().Single ().guiText.text, Object.FindObjectsOfType<Player2Script> ().Single ().guiText.text));
		Assert.Equal (new[] { Color.red, Color.blue, Color.blue }, new[] { ColorOf ("01"), ColorOf ("02"), ColorOf ("03") });
	}

	[Fact]
	public void LastNumberEndsTheMatchWithTheWinner () {
		StartRound ("Two players");
		Tap ("01");
		Run (5);
		// The other 49 taps take 98 frames, about 3.3 s, and the test expects them all to count
		// for blue.
		FindAll ();
		Assert.Equal (("Blue Player Win!!!", Color.blue), (Turn ().text, Turn ().color));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Ads ().interstitialsShown);

		foreach (var end in new[] { new { red = 2, blue = 1, text = "Red Player Win!!!" }, new { red = 1, blue = 1, text = "Even!!!" } }) {
			Host.LoadLevel ("FindNumber");
			Run (Frame);
			Player1Script.playerScore = end.red;
			Player2Script.playerScore = end.blue;
			TimeVSScript.isEndVS = true;
			Run (Frame);
			Assert.Equal (end.text, Turn ().text);
		}
	}

	[Fact]
	public void ButtonsAnimateOnlyWhenTheirColliderIsClicked () {
		StartRound ();
		// (600 - 960) / 108 is about -3.3 in world x, outside the red box, which spans -7 to -5.
		Click (new Vector3 (600, 76, 0));
		Assert.Equal (((string)null, (string)null), (Button ("ButtonRed").trigger, Button ("ButtonBlue").trigger));
		// The buttons stand at world x -6 and 6, y -4.3, at 108 pixels a unit from the centre.
		Click (new Vector3 (312, 76, 0));
		Assert.Equal (("RedButtonTrigger", (string)null), (Button ("ButtonRed").trigger, Button ("ButtonBlue").trigger));
		Click (new Vector3 (1608, 76, 0));
		Assert.Equal ("BlueButtonTrigger", Button ("ButtonBlue").trigger);
	}

	[Fact]
	public void ReplayRestartsTheRoundAndMenuAndQuitLeaveIt () {
		StartRound ("100");
		Tap ("01");
		Run (3);
		Tap ("Replay");
		Assert.Equal (100, Numbers ().Length);
		Assert.Equal (Color.black, ColorOf ("01"));
		// Two frames after Replay, well under 0.1 s has been counted.
		Assert.True (TimerScript.timer < 0.1f);
		Run (3);
		Tap ("Menu");
		// Leaving for the menu sets the clock to exactly 0.
		Assert.Equal (0, TimerScript.timer);
		Assert.NotNull (Host.Label ("Start"));
		Tap ("Quit");
		// The host's loop ends once this flag is set.
		Assert.True (Application.isQuitting);
	}
}
