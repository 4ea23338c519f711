/*
 * Each frame, draws an aim line from the unselected chip along this object's MouseDrag direction,
 * stopping at the first wall, and hides the line when no chip qualifies.
 */
using UnityEngine;

public class LaserRenderer : MonoBehaviour {

	private GameObject blue;
	private GameObject red;
	private GameObject yellow;
	public float range = 10F;

	// Use this for initialization
	void Start () {
		this.blue = GameObject.Find("Blue");
		this.red = GameObject.Find("Red");
		this.yellow = GameObject.Find("Yellow");
	}
	
	// Update is called once per frame
	void Update () {
		
		GameObject target = null;

		// These checks have no else, so when several chips are unSelected the last match wins:
		// yellow over red, red over blue.
		if (this.blue.GetComponent<ButtonSelectionStateController>().currentState == ButtonSelectionStateController.buttonSelectionStates.unSelected) {
			target = blue;
		}

		if (this.red.GetComponent<ButtonSelectionStateController>().currentState == ButtonSelectionStateController.buttonSelectionStates.unSelected) {
			target = red;
		}
		
		if (this.yellow.GetComponent<ButtonSelectionStateController>().currentState == ButtonSelectionStateController.buttonSelectionStates.unSelected) {
			target = yellow;
		}

		// The line appears only while that chip's ButtonController is waiting; otherwise a vertex
		// count of 0 hides it.
		if (target != null && target.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.waiting) {

			LineRenderer line = this.GetComponent<LineRenderer> ();
			line.SetVertexCount (2);
			line.SetWidth (0.05f, 0.05f);
			line.SetPosition (0, target.transform.position);

			Vector3 direction = this.GetComponent<MouseDrag> ().direction.normalized;
			direction *= this.range;
			// direction now holds the end point: range 10 along (1,0) from a chip at (2,3) gives
			// (12,3).
			direction += target.transform.position;

			// The linecast hits only "Walls Layer" colliders, so the line ends at the first wall
			// or at full range.
			RaycastHit2D hit = Physics2D.Linecast (target.transform.position, direction, LayerMask.GetMask("Walls Layer"));
			if (hit.collider != null) line.SetPosition(1, hit.point);
			else line.SetPosition (1, direction);
			
			line.SetWidth (0.5f, 0.5f);
		} else {
			this.GetComponent<LineRenderer>().SetVertexCount(0);
		}
	}
}
