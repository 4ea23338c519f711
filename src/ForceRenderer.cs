/*
 * Draws a horizontal power line near the bottom of the camera view whose end follows the Player's
 * MouseDrag size.
 */
using UnityEngine;

public class ForceRenderer : MonoBehaviour {

	private MouseDrag drag;
	private LineRenderer line;
	private float length = 5.26F;
	private float maxForce = 100F;

	// Use this for initialization
	void Start () {
		this.drag = GameObject.Find("Player").GetComponent<MouseDrag>();
		this.line = this.gameObject.GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// r = 5.26 * size * 14 / 100, so a size of 1 gives about 0.74, an end x near -1.89, and
		// the end x is capped at 2.63.
		float r = this.length * (this.drag.size*14) / this.maxForce;
		Vector3 start = new Vector3(Camera.main.transform.position.x + 2.63F, Camera.main.transform.position.y - 4.74F, -2F);
		Vector3 end = new Vector3(Mathf.Min(r - 2.63F, 2.63F), Camera.main.transform.position.y - 4.74F, -2F);

		this.line.SetPosition(0, start);
		this.line.SetPosition(1, end);
	}
}
