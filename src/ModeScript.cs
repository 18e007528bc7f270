/*
 * One of two mode options. A click on this text stores its mode number under "Mode", marks it red
 * and turns the other option blue. Each scene load resets the stored mode to 1.
 */
using UnityEngine;

public class ModeScript : MonoBehaviour {

	public int mode;
	public GUIText timeMode;
	public GUIText vsMode;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Mode", 1);
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.None)){
			if( guiText.HitTest( Input.mousePosition ))
			{
				guiText.color = Color.red;
				PlayerPrefs.SetInt("Mode", mode);
				switch(mode){
				case 1:
					vsMode.color = Color.blue;
					break;
				case 2:
					timeMode.color = Color.blue;
					break;
				}
			}
		}
	}
}
