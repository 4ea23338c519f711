/*
 * Turns this chip's state events into visuals and sound: the sprite follows selection and
 * movement, and a hit or a miss spawns a prefab and plays a clip. It listens to the static events
 * of ButtonMoveStateController, ButtonSelectionStateController and ButtonController, and filters
 * each one by sender. The sprite handlers do nothing once the sibling ButtonController is dead, so
 * the dead sprite stays in place.
 */
using UnityEngine;

public class ButtonEffectsController : MonoBehaviour {

	public GameObject hit;
	public GameObject miss;
	
	public Sprite idle;
	public Sprite moving;
	public Sprite dead;
	public Sprite selected;
	
	// Use this for initialization
	void Start () {
	
	}

    void OnEnable() {
        ButtonMoveStateController.onMoveStateChange += onMoveStateChange;
        ButtonSelectionStateController.onButtonSelectionStateChange += onButtonSelectionStateChange;
        DragGestureRecognizer.onDrag += onDrag;
        ButtonController.onButtonStateChange += onButtonStateChange;
    }

    void OnDisable() {
        ButtonMoveStateController.onMoveStateChange -= onMoveStateChange;
        ButtonSelectionStateController.onButtonSelectionStateChange -= onButtonSelectionStateChange;
        DragGestureRecognizer.onDrag -= onDrag;
        ButtonController.onButtonStateChange -= onButtonStateChange;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void onMoveStateChange(GameObject sender, ButtonMoveStateController.buttonMoveStates newState) {
        // ButtonController sets its state before raising its event, so this check already sees
        // dead by the time the miss handler below has run.
        if (sender.Equals(this.gameObject) && this.GetComponent<ButtonController>().currentState != ButtonController.buttonStates.dead) {
            if (newState == ButtonMoveStateController.buttonMoveStates.idle) {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = idle;
            } else if (newState == ButtonMoveStateController.buttonMoveStates.moving) {
                // Moving uses the selected sprite, so a chip in flight stays highlighted.
                this.gameObject.GetComponent<SpriteRenderer>().sprite = selected;
            }
        }
    }

    public void onButtonSelectionStateChange(GameObject sender, ButtonSelectionStateController.buttonSelectionStates newState) {
        if (sender.Equals(this.gameObject) && this.GetComponent<ButtonController>().currentState != ButtonController.buttonStates.dead) {
            if (newState == ButtonSelectionStateController.buttonSelectionStates.selected) {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = selected;
            } else if (newState == ButtonSelectionStateController.buttonSelectionStates.unSelected) {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = idle;
            }
        }
    }

    public void onDrag(DragGestureRecognizer recognizer) {

    }

    public void onButtonStateChange(GameObject sender, ButtonController.buttonStates newState) {
        if (sender.Equals(this.gameObject)) {
            if (newState == ButtonController.buttonStates.hitTarget) {
				Instantiate(hit, this.gameObject.transform.position, Quaternion.identity);
            	// Needs at least two AudioSource components on this object: index 0 plays on a hit
            	// and index 1 on a miss. With fewer components the index throws
            	// IndexOutOfRangeException.
            	this.gameObject.GetComponents<AudioSource>()[0].Play();
            } else if (newState == ButtonController.buttonStates.dead) {
				Instantiate(miss, this.gameObject.transform.position, Quaternion.identity);
            	this.gameObject.GetComponents<AudioSource>()[1].Play();
				// Set once here and never overwritten, because both sprite handlers skip chips
				// that are dead.
				this.gameObject.GetComponent<SpriteRenderer>().sprite = dead;
            }
        }
    }
}
