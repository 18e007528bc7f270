/*
 * One of two color options. A click on this text saves its color value under the "Color" key,
 * marks this text red and turns the other option blue.
 */
using UnityEngine;

public class ColorScript : MonoBehaviour {

	public int color;
	public GUIText onlyColor;
	public GUIText mixedColor;

	// Use this for initialization
	void Start () {
		// Each time the scene loads, the stored choice goes back to 1, whatever was picked before.
		PlayerPrefs.SetInt ("Color", 1);
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.None)){
			if( guiText.HitTest( Input.mousePosition ))
			{
				guiText.color = Color.red;
				PlayerPrefs.SetInt("Color", color);
				switch(color){
				case 1:
					mixedColor.color = Color.blue;
					break;
				case 2:
					onlyColor.color = Color.blue;
					break;
				}
			}
		}
	}
}
