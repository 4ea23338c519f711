/*
 * Classifies the chip as moving or idle from its Rigidbody2D speed and raises onMoveStateChange on
 * each change. FixedUpdate records whether speed fell since the previous physics step. LateUpdate
 * switches to moving above MIN_VELOCITY_MAGNITUDE, and back to idle only when the speed is below
 * it and still falling.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class ButtonMoveStateController : MonoBehaviour {

    private static float MIN_VELOCITY_MAGNITUDE = 0.075f;

    public enum buttonMoveStates { idle, moving };
    public buttonMoveStates currentState;
    public bool stopping;
    private float lastMagnitude;

    public delegate void buttonStateHandler(GameObject sender, buttonMoveStates newState);
    public static event buttonStateHandler onMoveStateChange;

    void Start() {
        this.currentState = buttonMoveStates.idle;
    }

    void FixedUpdate() {
		// A speed of 0.06 after 0.07 sets stopping to true, while an unchanged speed sets it to
		// false.
		this.stopping = (this.gameObject.rigidbody2D.velocity.magnitude < lastMagnitude);
		lastMagnitude = this.gameObject.rigidbody2D.velocity.magnitude;
    }

    void LateUpdate() {
        if (this.gameObject.rigidbody2D.velocity.magnitude > MIN_VELOCITY_MAGNITUDE) {
            if (this.currentState != buttonMoveStates.moving) {
                this.currentState = buttonMoveStates.moving;
                if (onMoveStateChange != null) onMoveStateChange(this.gameObject, buttonMoveStates.moving);
            }
        } else {
            // Requiring stopping means a slow chip that is not slowing down keeps its moving
            // state.
            if (this.stopping && this.currentState != buttonMoveStates.idle) {
                this.currentState = buttonMoveStates.idle;
                if (onMoveStateChange != null) onMoveStateChange(this.gameObject, buttonMoveStates.idle);
            }
        }
    }
}
