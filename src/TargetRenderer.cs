/*
 * Shows a two-point line from SpotTarget.GetTargetPositions while the chip is selected or
 * mid-move, and hides it otherwise. It polls the sibling selection and ButtonController states
 * every frame, so it needs both components plus a LineRenderer.
 */
using UnityEngine;

public class TargetRenderer : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(this.gameObject.GetComponent<ButtonSelectionStateController>().currentState == ButtonSelectionStateController.buttonSelectionStates.selected 
            || this.gameObject.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.onGameMove) {
            // Needs at least two positions, one for each line end.
            Vector3[] targets = SpotTarget.GetTargetPositions(this.gameObject);
            this.GetComponent<LineRenderer>().SetPosition(0, targets[0]);
            this.GetComponent<LineRenderer>().SetPosition(1, targets[1]);
            this.gameObject.GetComponent<LineRenderer>().enabled = true;
        } else {
            this.gameObject.GetComponent<LineRenderer>().enabled = false;
        }
	}
}
