/*
 * Each physics step, the camera rises to the mean height of the three SpotTarget objects but never
 * moves down, and z stays at -10.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {

	void FixedUpdate () {
		float targetPosMedia = (SpotTarget.blue.transform.position.y + SpotTarget.red.transform.position.y + SpotTarget.yellow.transform.position.y) ;



		targetPosMedia = targetPosMedia / 3;



		if (targetPosMedia > transform.position.y) {
			transform.position = new Vector3(transform.position.x, targetPosMedia, -10);
		}
	}

	void Update () {

	}
}
