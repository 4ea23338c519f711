/*
 * Tracks a left-mouse drag on the world z=0 plane and raises the static onDrag event on release
 * when the drag length reaches MIN_SIZE.
 */
using UnityEngine;

public class DragGestureRecognizer : MonoBehaviour {

	public delegate void dragGestureStateHandler(DragGestureRecognizer recognizer);
	public static event dragGestureStateHandler onDrag;
	
	public static float MIN_SIZE = 0.2F;
	bool dragging;

	public Vector3 startPosition;
	public Vector3 currentPosition;
	public Vector3 direction;
	public float size;

	// Use this for initialization
	void Start () {
		this.dragging = false;
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 cIn = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0F);
		Vector3 c = Camera.main.ScreenToWorldPoint(cIn);
		c.z = 0F;

		
		if (Input.GetMouseButtonDown(0)) {
			dragging = true;
			startPosition = c;
		}
		else if (Input.GetMouseButtonUp(0)) {
			dragging = false;
			// size still holds the value from the last dragging frame; a click without movement
			// measures 0 on the press frame, stays below 0.2 and raises nothing.
			if (size >= MIN_SIZE && onDrag != null) {
				onDrag(this);
			}
		}

		if (dragging) {
			currentPosition = c;
			direction = currentPosition - startPosition;
			// size is measured before normalizing, so a drag from (0,0) to (3,4) gives size 5 and
			// direction (0.6,0.8).
			size = Vector3.Magnitude(direction);
			direction = direction.normalized;
		}
	}
}
