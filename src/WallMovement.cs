/*
 * Keeps the wall at least displacement units above the camera's y, pushing it up as the camera
 * climbs and never moving it down.
 */
using UnityEngine;

public class WallMovement : MonoBehaviour {

	private GameObject mainCamera;

	public float displacement = 5.0F;

	// Update is called once per frame
	void Update () {
		if (Camera.main.transform.position.y + this.displacement > this.transform.position.y){
			Vector3 newPosition = new Vector3(this.transform.position.x, Camera.main.transform.position.y + this.displacement, this.transform.position.z);
			this.transform.position = newPosition;
		}
	}
}
