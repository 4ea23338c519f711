/*
 * Drives a chip's game state through waiting, onGameMove, hitTarget and dead, and broadcasts each
 * transition through the static onButtonStateChange event. A drag on this chip starts a move and
 * pushes its Rigidbody2D, but only while the chip is selected, idle, waiting and
 * GameController.moves is positive. Update turns that move into hitTarget once SpotTarget reports
 * the chip on target. When ButtonMoveStateController later reports the chip idle, a hit returns it
 * to waiting, and a move that never hit leaves it dead.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {

    /// <summary>
    /// Scales drag length into force: with direction (0.6, 0.8) and size 2, the force is (120,
    /// 160).
    /// </summary>
    public static float FORCE_FACTOR = 100;

    public enum GameObjectColor { red, blue, yellow };
    public GameObjectColor color;

    public delegate void buttonStateHandler(GameObject sender, buttonStates newState);
    /// <summary>
    /// The event is static, so one subscriber list serves every chip, and each handler has to
    /// compare sender with its own gameObject.
    /// </summary>
    public static event buttonStateHandler onButtonStateChange;

    public enum buttonStates { waiting, onGameMove, hitTarget, dead };
    public buttonStates currentState;

    public void changeState(buttonStates newState) {
        this.currentState = newState;
        if (onButtonStateChange != null) onButtonStateChange(this.gameObject, this.currentState);
    }

    // Use this for initialization
    void Start() {
        this.currentState = buttonStates.waiting;
    }

    void OnEnable() {
        ButtonMoveStateController.onMoveStateChange += onMoveStateChange;
        ButtonSelectionStateController.onButtonSelectionStateChange += onButtonSelectionStateChange;
        DragGestureRecognizer.onDrag += onDrag;
    }

    void OnDisable() {
        ButtonMoveStateController.onMoveStateChange -= onMoveStateChange;
        ButtonSelectionStateController.onButtonSelectionStateChange -= onButtonSelectionStateChange;
        DragGestureRecognizer.onDrag -= onDrag;
    }

    // Update is called once per frame
    void Update() {
        // Only a chip in onGameMove can switch to hitTarget, so the event fires once per move and
        // not on every frame the chip stays on target.
        if (SpotTarget.IsOnTarget(this.gameObject) && this.currentState == buttonStates.onGameMove) {
            this.currentState = buttonStates.hitTarget;
            if (onButtonStateChange != null) onButtonStateChange(this.gameObject, buttonStates.hitTarget);
        }
    }

    private void onMoveStateChange(GameObject sender, ButtonMoveStateController.buttonMoveStates newState) {
        if(sender.Equals(this.gameObject)) {
            if(newState == ButtonMoveStateController.buttonMoveStates.idle) {
                if(this.currentState == buttonStates.hitTarget) {
                    this.currentState = buttonStates.waiting;
                    if(onButtonStateChange != null) onButtonStateChange(this.gameObject, buttonStates.waiting);
                } else if(this.currentState == buttonStates.onGameMove) {
                    this.currentState = buttonStates.dead;
                    if(onButtonStateChange != null) onButtonStateChange(this.gameObject, buttonStates.dead);
                }
            }
        }
    }

    private void onButtonSelectionStateChange(GameObject sender, ButtonSelectionStateController.buttonSelectionStates newState) {

    }

    private void onDrag(DragGestureRecognizer recognizer) {
        if (recognizer.gameObject.Equals(this.gameObject)) {
            // All four conditions must hold, so the drag is ignored while the chip is unselected,
            // moving, mid-move or dead, or when no moves remain.
            if (this.GetComponent<ButtonSelectionStateController>().currentState == ButtonSelectionStateController.buttonSelectionStates.selected 
                    && this.GetComponent<ButtonMoveStateController>().currentState == ButtonMoveStateController.buttonMoveStates.idle
                    && this.currentState == buttonStates.waiting
                    && GameController.moves > 0) {
				this.rigidbody2D.AddForce (new Vector2( 
				                                   recognizer.direction.x * recognizer.size * FORCE_FACTOR, 
				                                   	recognizer.direction.y * recognizer.size * FORCE_FACTOR));
                // Raising onGameMove also makes GameController spend a move and refill its timer.
                this.currentState = buttonStates.onGameMove;
                if (onButtonStateChange != null ) onButtonStateChange(this.gameObject, buttonStates.onGameMove);
            }
        }
    }

    


}
