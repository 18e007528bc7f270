/*
 * Fires the blue button's animation trigger when a left click lands on this object's own 2D
 * collider.
 */
using UnityEngine;

public class BlueButtonScript : MonoBehaviour {
	private Animator animator;
	// Use this for initialization
	void Start () {
		animator = transform.GetComponentInChildren<Animator>();
		if(animator == null){
			print("null animator");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {   
			// Converts the click from screen pixels to world space so it can be tested against 2D
			// colliders.
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			checkTouch(pos);
		}
	}
	void checkTouch(Vector3 pos)
	{
		Vector2 touchPos = new Vector2 (pos.x, pos.y);
		Collider2D col = Physics2D.OverlapPoint (touchPos);
		// The trigger fires only when the collider at that point has this object's name. A click
		// on empty space leaves col null.
		if (col && col.name == name) {
			animator.SetTrigger("BlueButtonTrigger");
		}
	}
}
