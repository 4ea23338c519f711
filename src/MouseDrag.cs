/*
 * Tracks a left-button drag in world space. A press fixes startPosition, and while the button is
 * held each frame stores the pointer, the unit direction from the start and the distance as size.
 * After release the last values remain.
 */
using UnityEngine;

public class MouseDrag : MonoBehaviour {

	bool dragging = false;
	public Vector3 startPosition;
	public Vector3 currentPosition;
	public Vector3 direction;
	public float size;
	
	void Start () {
		dragging = false;
	}
	
	void Update () {
		//Get the mouse position, convert it to world units and fix its z position
		Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePosition);
		// Flattens z so the drag vector stays in the 2D plane.
		worldPos.z = 0;
						
		if(Input.GetMouseButtonDown(0)){
			dragging = true;
			startPosition = worldPos;
		}else if(Input.GetMouseButtonUp(0)){
			dragging = false;
		}
		
		if(dragging){
			currentPosition = worldPos;
			direction = currentPosition - startPosition;
			size = Vector3.Magnitude(direction);
			// Normalised after size is taken, so size keeps the length: (3, 4) gives size 5 and
			// direction (0.6, 0.8).
			direction = direction.normalized;
		}
	}
}
