using UnityEngine;

public class MouseDirection : MonoBehaviour {
	MouseDrag drag;
	
	void Start () {
		GameObject player = GameObject.Find("Player");
		drag = player.GetComponent("MouseDrag") as MouseDrag;
	}
	
	void Update () {
		// Both positions are normalized before subtracting, so the arrow's angle follows their
		// directions from the origin, not the straight line between them.
		Vector3 vectorToTarget = transform.position.normalized - drag.currentPosition.normalized;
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
