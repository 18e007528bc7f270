// The host's part, done here because the scenes are not written: it builds the objects of scene 0
// (the menu) and scene 1 ("FindNumber") with their scripts and links, runs the frames as Unity
// does, turns each typed line into a click and prints the screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

public static class Host {
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

	// Each line typed is one click on the next frame: "click X Y" at screen pixels, "tap TEXT" at the
	// centre of the label that reads TEXT, or an empty line for none. The screen is printed a frame
	// later, once a level that the click loaded has started.
	public static void Main () {
		string folder = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "FindNumber");
		Directory.CreateDirectory (folder);
		PlayerPrefs.Load (Path.Combine (folder, "prefs.txt"));
		Debug.log = File.CreateText (Path.Combine (folder, "Player.log"));
		var lines = new BlockingCollection<string> ();
		new Thread (() => {
			string typed;
			while ((typed = Console.ReadLine ()) != null) lines.Add (typed);
			lines.CompleteAdding ();
		}) { IsBackground = true }.Start ();

		LoadLevel (0);
		Stopwatch clock = Stopwatch.StartNew ();
		int showIn = 2;
		while (!Application.isQuitting) {
			Vector3? click = null;
			string line;
			if (showIn == 0 && lines.TryTake (out line)) {
				string[] words = line.Trim ().Split (' ');
				float x, y;
				if (words [0] == "tap" && words.Length > 1) {
					string text = line.Trim ().Substring (3).Trim ();
					GUIText label = Label (text);
					if (label) click = Centre (label);
					else Console.WriteLine ("No label reads \"" + text + "\".");
				} else if (words [0] == "click" && words.Length == 3
					&& float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					click = new Vector3 (x, y, 0);
				else if (words [0] != "")
					Console.WriteLine ("Type \"click X Y\", \"tap TEXT\" or an empty line.");
				showIn = 2;
			} else if (showIn == 0 && lines.IsCompleted)
				break;
			Thread.Sleep (33);
			Frame ((float)clock.Elapsed.TotalSeconds, click);
			clock.Restart ();
			if (showIn > 0 && --showIn == 0) Console.Write (Show ());
		}
		Console.WriteLine ("The game has ended.");
		PlayerPrefs.Save ();
		Debug.log.Close ();
	}

	// One frame: scripts new to the scene get Awake and OnEnable, then Start, then every script its
	// Update; a level asked for is loaded at the end.
	public static void Frame (float seconds, Vector3? click = null) {
		Time.unscaledDeltaTime = seconds;
		Input.mouseDown = click.HasValue;
		Input.mousePosition = click.GetValueOrDefault ();
		MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour> ();
		List<MonoBehaviour> fresh = scripts.Where (started.Add).ToList ();
		foreach (MonoBehaviour script in fresh) {
			Call (script, "Awake");
			Call (script, "OnEnable");
		}
		foreach (MonoBehaviour script in fresh) Call (script, "Start");
		foreach (MonoBehaviour script in scripts) Call (script, "Update");
		object level = Application.levelToLoad;
		Application.levelToLoad = null;
		if (level != null) LoadLevel (level);
	}

	static void Call (MonoBehaviour script, string method) {
		MethodInfo found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (found != null) found.Invoke (script, null);
	}

	// Unloads the scene there is and builds level 0, the menu, or else the game, "FindNumber".
	public static void LoadLevel (object level) {
		foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ()) Call (script, "OnDisable");
		foreach (GameObject obj in Object.FindObjectsOfType<GameObject> ()) Object.Destroy (obj);
		started.Clear ();
		if (level.Equals (0)) Menu ();
		else FindNumber ();
	}

	static void Menu () {
		GUIText solo = NewLabel ("TimeMode", "Solo", 0.05f, 0.95f, Color.red), vs = NewLabel ("VsMode", "Two players", 0.25f, 0.95f, Color.blue);
		foreach (GUIText label in new[] { solo, vs }) {
			ModeScript mode = label.gameObject.AddComponent<ModeScript> ();
			mode.mode = label == solo ? 1 : 2;
			mode.timeMode = solo;
			mode.vsMode = vs;
		}
		GUIText[] sizes = new GUIText[3];
		for (int i = 0; i < 3; i++) sizes [i] = NewLabel ("Level" + (i + 1) * 50, "" + (i + 1) * 50, 0.05f + 0.15f * i, 0.85f, i == 0 ? Color.red : Color.blue);
		for (int i = 0; i < 3; i++) {
			LevelScript level = sizes [i].gameObject.AddComponent<LevelScript> ();
			level.maxNumber = (i + 1) * 50;
			level.level100 = sizes [0];
			level.level150 = sizes [1];
			level.level200 = sizes [2];
		}
		GUIText only = NewLabel ("OnlyColor", "One colour", 0.05f, 0.75f, Color.red), mixed = NewLabel ("MixedColor", "Mixed", 0.35f, 0.75f, Color.blue);
		foreach (GUIText label in new[] { only, mixed }) {
			ColorScript color = label.gameObject.AddComponent<ColorScript> ();
			color.color = label == only ? 1 : 2;
			color.onlyColor = only;
			color.mixedColor = mixed;
		}
		for (int size = 0; size < 3; size++) {
			NewLabel ("Best" + size, "Best, " + (size + 1) * 50 + " numbers", 0.05f + 0.3f * size, 0.6f, Color.white);
			for (int rank = 1; rank <= 3; rank++)
				NewLabel ("HighScore" + (size * 10 + rank), "", 0.05f + 0.3f * size, 0.6f - 0.08f * rank, Color.white)
					.gameObject.AddComponent<HightScoreScript> ().index = size * 10 + rank;
		}
		NewLabel ("Start", "Start", 0.05f, 0.2f, Color.white).gameObject.AddComponent<StartScript> ();
		NewLabel ("Quit", "Quit", 0.35f, 0.2f, Color.white).gameObject.AddComponent<QuitScript> ();
		GameObject ads = new GameObject ("Advertisement");
		ads.AddComponent<AdMobPlugin> ();
		ads.AddComponent<AdvertisementScript> ();
	}

	static void FindNumber () {
		GameObject paper = new GameObject ("Paper");
		paper.AddComponent<AdMobPlugin> ();
		PaperScript game = paper.AddComponent<PaperScript> ();
		game.font = new Font ();
		// The clock comes before Replay and QuitMain, so the 0 that they set is not counted on in the same frame.
		GameObject timer = new GameObject ("Timer");
		timer.AddComponent<GUIText> ().transform.position = new Vector3 (0.02f, 0.99f, 0);
		timer.AddComponent<TimerScript> ();
		game.highScoreText = NewLabel ("HighScore", "", 0.25f, 0.99f, Color.white);
		game.replayText = NewLabel ("Replay", "Replay", 0.6f, 0.99f, Color.white);
		game.replayText.gameObject.AddComponent<ReplayScript> ();
		NewLabel ("QuitMain", "Menu", 0.8f, 0.99f, Color.white).gameObject.AddComponent<QuitScript> ();
		game.winText = NewLabel ("Win", "", 0.4f, 0.6f, Color.red);
		game.loseText = NewLabel ("Lose", "", 0.4f, 0.5f, Color.red);
		game.guideText = NewLabel ("Guide", "", 0.3f, 0.4f, Color.white);
		game.P1 = NewLabel ("P1", "", 0.2f, 0.12f, Color.red);
		game.P1.gameObject.AddComponent<Player1Script> ();
		game.P2 = NewLabel ("P2", "", 0.75f, 0.12f, Color.blue);
		game.P2.gameObject.AddComponent<Player2Script> ();
		game.buttonRed = NewButton ("ButtonRed", -6);
		game.buttonRed.AddComponent<RedButtonScript> ();
		game.buttonBlue = NewButton ("ButtonBlue", 6);
		game.buttonBlue.AddComponent<BlueButtonScript> ();
		TimeVSScript turns = NewLabel ("Turn", "", 0.45f, 0.12f, Color.red).gameObject.AddComponent<TimeVSScript> ();
		turns.buttonRed = game.buttonRed.GetComponent<Animator> ();
		turns.buttonBlue = game.buttonBlue.GetComponent<Animator> ();
		turns.redScoreText = game.P1;
		turns.blueScoreText = game.P2;
	}

	// A label sized by TextScritp, its upper left corner at x, y of the screen.
	static GUIText NewLabel (string name, string text, float x, float y, Color color) {
		GUIText label = new GameObject (name).AddComponent<GUIText> ();
		label.text = text;
		label.color = color;
		label.transform.position = new Vector3 (x, y, 0);
		label.gameObject.AddComponent<TextScritp> ().duration = 20;
		return label;
	}

	// A player button at the bottom of the world, below the numbers.
	static GameObject NewButton (string name, float x) {
		GameObject button = new GameObject (name);
		button.transform.position = new Vector3 (x, -4.3f, 0);
		button.AddComponent<Collider2D> ().size = new Vector2 (2, 1);
		button.AddComponent<Animator> ();
		return button;
	}

	// The first label whose text, trimmed, is the one given, or null.
	public static GUIText Label (string text) {
		return Object.FindObjectsOfType<GUIText> ().FirstOrDefault (label => label.text.Trim () == text);
	}

	public static Vector3 Centre (GUIText label) {
		Vector2 centre = label.GetScreenRect ().center;
		return new Vector3 (centre.x, centre.y, 0);
	}

	// What the screen shows: each label's text, colour and place, each button's last trigger, the ads.
	public static string Show () {
		StringBuilder screen = new StringBuilder ("----\n");
		foreach (GUIText label in Object.FindObjectsOfType<GUIText> ())
			if (label.text.Trim () != "")
				screen.AppendFormat (CultureInfo.InvariantCulture, "{0}  {1}  ({2:0.00}, {3:0.00})\n", label.text.Trim (),
					typeof (Color).GetFields ().FirstOrDefault (f => f.IsStatic && f.GetValue (null).Equals (label.color))?.Name ?? label.color.ToString (),
					label.transform.position.x, label.transform.position.y);
		foreach (Animator button in Object.FindObjectsOfType<Animator> ())
			screen.AppendLine (button.name + ": " + (button.trigger ?? "no trigger"));
		foreach (AdMobPlugin ads in Object.FindObjectsOfType<AdMobPlugin> ())
			screen.AppendLine ("banner " + (ads.bannerShown ? "shown" : "hidden") + ", interstitials shown: " + ads.interstitialsShown);
		return screen.ToString ();
	}
}
