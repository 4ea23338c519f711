/*
 * Tracks whether a chip of the same color is on this trigger spot. Entry moves the spot from off
 * to on, exit moves it from on back to off. FixedUpdate moves it to collected once the chip rests
 * there while waiting. Each change raises the static onSpotStateChange event with this object as
 * sender.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider2D))]
public class SpotController : MonoBehaviour {

	/// <summary>
	/// collected is final: entry only acts on off, exit only reverts on, and FixedUpdate skips
	/// collected spots.
	/// </summary>
	public enum spotStates {off, on, collected};
	public spotStates currentState;
	public delegate void spotStateHandler(GameObject sender, spotStates newState);
	public static event spotStateHandler onSpotStateChange;
	/// <summary>
	/// The matching chip now inside the trigger, or null; FixedUpdate needs it set before it can
	/// collect.
	/// </summary>
	private GameObject button;

	public ButtonController.GameObjectColor color;

	// Use this for initialization
	void Start () {
		this.currentState = spotStates.off;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D (Collider2D coll) {
		// A chip of another color, or any entry while the spot is on or collected, leaves both
		// state and button unchanged.
		if (coll.gameObject.GetComponent<ButtonController>() != null && coll.gameObject.GetComponent<ButtonController>().color == color && this.currentState == spotStates.off) {
			button = coll.gameObject;
			currentState = spotStates.on;
			if (onSpotStateChange != null) onSpotStateChange(this.gameObject, spotStates.on);
		}
	}

	void OnTriggerExit2D (Collider2D coll) {
		// Any matching chip leaving clears button, but only a spot that is on returns to off and
		// raises the event.
		if (coll.gameObject.GetComponent<ButtonController>() != null && coll.gameObject.GetComponent<ButtonController>().color == color) {
			button = null;
			if (currentState == spotStates.on) {
				currentState = spotStates.off;
				if (onSpotStateChange != null) onSpotStateChange(this.gameObject, spotStates.off);
			}
		}
	}

	void FixedUpdate () {
		// Collection needs the chip still held, waiting and idle (at rest on the spot) while the
		// game is running; clearing button first makes the event fire once.
		if (button != null && currentState != spotStates.collected && button.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.waiting
		    && button.GetComponent<ButtonMoveStateController>().currentState == ButtonMoveStateController.buttonMoveStates.idle && GameController.gameOver == false) {
			button = null;
			currentState = spotStates.collected;
			if (onSpotStateChange != null) onSpotStateChange(this.gameObject, spotStates.collected);
		}
	}

	/// <summary>
	/// The handlers are added in OnEnable and removed in OnDisable so the static events do not keep
	/// a disabled spot subscribed; both handlers do nothing.
	/// </summary>
	void OnEnable ()  {
		ButtonMoveStateController.onMoveStateChange += onMoveStateChange;
		ButtonController.onButtonStateChange += onButtonStateChange;
	}

	void OnDisable () {
		ButtonMoveStateController.onMoveStateChange -= onMoveStateChange;
		ButtonController.onButtonStateChange -= onButtonStateChange;
	}

	void onMoveStateChange (GameObject sender, ButtonMoveStateController.buttonMoveStates newState) {

	}

	void onButtonStateChange (GameObject sender, ButtonController.buttonStates newState) {

	}
}
