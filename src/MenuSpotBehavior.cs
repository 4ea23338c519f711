/*
 * Lights a menu brick while the chip of its own colour overlaps it. Trigger enter and exit match
 * by name: a brick whose name contains RedBrick, BlueBrick or YellowBrick reacts only to an object
 * named exactly Red, Blue or Yellow. The brick then swaps between the plain and Up sprites of that
 * colour.
 */
using UnityEngine;

public class MenuSpotBehavior : MonoBehaviour {

	public Sprite blue;
	public Sprite blueUp;
	
	public Sprite yellow;
	public Sprite yellowUp;
	
	public Sprite red;
	public Sprite redUp;
	
	public Sprite sCollected;
	
	public bool hasChip = false;
	/// <summary>
	/// Set on a matching enter, and used by lightOn and lightOff to choose the sprite.
	/// </summary>
	private GameObject chip;
	
	void OnTriggerEnter2D(Collider2D coll) {
		if(isSameColor(coll.gameObject)) {
			this.hasChip = true;
			chip = coll.gameObject;
			lightOn();
		}
	}
	
	void OnTriggerExit2D(Collider2D coll) {
		if(isSameColor(coll.gameObject)) {
			this.hasChip = false;
			lightOff();
			// Cleared only after lightOff has run, because lightOff reads chip.name.
			chip = null;
		}
	}
	
	private void lightOn() {
		// The colour comes from the chip's name, and isSameColor already guarantees that one of
		// these branches matches.
		if(chip.name.Contains("Red")) {
			GetComponent<SpriteRenderer>().sprite = redUp;
		}
		else if(chip.name.Contains("Blue")) {
			GetComponent<SpriteRenderer>().sprite = blueUp;
		}
		else if(chip.name.Contains("Yellow")) {
			GetComponent<SpriteRenderer>().sprite = yellowUp;
		}
	}
	
	private void lightOff() {
		if(chip.name.Contains("Red")) {
			GetComponent<SpriteRenderer>().sprite = red;
		}
		else if(chip.name.Contains("Blue")) {
			GetComponent<SpriteRenderer>().sprite = blue;
		}
		else if(chip.name.Contains("Yellow")) {
			GetComponent<SpriteRenderer>().sprite = yellow;
		}
	}
	
	private bool isSameColor(GameObject other) {
		if(gameObject.name.Contains("RedBrick") && other.name.Equals("Red")) {
			return true;
		}
		if(gameObject.name.Contains("BlueBrick") && other.name.Equals("Blue")) {
			return true;
		}
		if(gameObject.name.Contains("YellowBrick") && other.name.Equals("Yellow")) {
			return true;
		}
		return false;
	}
	
	void FixedUpdate () {
	}
	
	void Update () {
	}
}
