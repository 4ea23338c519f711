/*
 * Tracks whether this chip is selected and raises onButtonSelectionStateChange on each change. On
 * a left click every chip raycasts the world point under the pointer. The chip that was hit
 * selects itself, and every other chip unselects, as long as the ray hit some collider.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class ButtonSelectionStateController : MonoBehaviour {

    public enum buttonSelectionStates { selected, unSelected };
    public buttonSelectionStates currentState;

    public delegate void buttonSelectionStateHandler(GameObject sender, buttonSelectionStates newState);
    public static event buttonSelectionStateHandler onButtonSelectionStateChange;

    void Start() {
        this.currentState = buttonSelectionStates.unSelected;
    }

    /// <summary>
    /// Sets the state and raises the event even when the state is unchanged, unlike the checks in
    /// Update.
    /// </summary>
    public void changeState(buttonSelectionStates newState) {
		this.currentState = newState;
		if(onButtonSelectionStateChange != null) onButtonSelectionStateChange(this.gameObject, 													this.currentState);
	}

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            // Only bit 8 is set, so only colliders on layer 8 can be hit.
            int layerMask = 1 << 8;
            // A zero direction tests the point itself, so the hit is a collider that contains the
            // clicked point.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, Mathf.Infinity, layerMask);

            // A click that hits no collider keeps the current selection.
            if (hit.collider != null) {
                if (hit.collider.gameObject.Equals(this.gameObject)) {
                    if (this.currentState != buttonSelectionStates.selected) {
                        this.currentState = buttonSelectionStates.selected;
                        if (onButtonSelectionStateChange != null) onButtonSelectionStateChange(this.gameObject, buttonSelectionStates.selected);
                    }
                } else {
                    if (this.currentState != buttonSelectionStates.unSelected) {
                        this.currentState = buttonSelectionStates.unSelected;
                        if (onButtonSelectionStateChange != null) 	onButtonSelectionStateChange(this.gameObject, buttonSelectionStates.unSelected);
                    }
                }
            }

        }
    }

  
}
