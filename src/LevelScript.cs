/*
 * One of three level options. A click on this text saves its maxNumber under "MaxNumber", turns
 * this text red and turns two other texts blue. Each scene load resets the stored value to 50.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour {

	public int maxNumber;
	public GUIText level100;
	public GUIText level150;
	public GUIText level200;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("MaxNumber", 50);
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.None)){
			if( guiText.HitTest( Input.mousePosition ))
			{
				guiText.color = Color.red;
				PlayerPrefs.SetInt("MaxNumber", maxNumber);
				// Each case recolors two of the three texts. A maxNumber other than 50, 100 or 150
				// is still saved but recolors nothing.
				switch(maxNumber){
				case 50:
					level150.color = Color.blue;
					level200.color = Color.blue;
					break;
				case 100:
					level100.color = Color.blue;
					level200.color = Color.blue;
					break;
				case 150:
					level150.color = Color.blue;
					level100.color = Color.blue;
					break;
				}
			}
		}
	}
}
