using UnityEngine;

public class MouseDirection : MonoBehaviour {
	MouseDrag drag;
	
	void Start () {
		GameObject player = GameObject.Find("Player");
		drag = player.GetComponent("MouseDrag") as MouseDrag;
	}
	
	void Update () {
		// The line from the pointer to the arrow, in the plane the arrow turns in.
		Vector2 vectorToTarget = transform.position - drag.currentPosition;
		float angle = Vector3.Angle(new Vector3(1,0,0), vectorToTarget);
		
		// Vector3.Angle returns only 0 to 180, so the sign is set from which side of the arrow the
		// pointer is on.
		if(drag.currentPosition.y > transform.position.y) {
			angle *= -1;
		}
		
		Quaternion q = Quaternion.Euler(0, 0, angle);
		transform.rotation = q;
		transform.localScale = new Vector3(drag.size, transform.localScale.y, transform.localScale.z);
	}
}
