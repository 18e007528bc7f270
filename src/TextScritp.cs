using UnityEngine;

public class TextScritp : MonoBehaviour {
	public int duration;
	
	// Use this for initialization
	void Start () {
		// Sizes text from the shorter screen side; duration must not be 0.
		guiText.fontSize = Mathf.Min(Screen.height, Screen.width) / duration;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
