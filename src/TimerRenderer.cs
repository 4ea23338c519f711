/*
 * Each frame, draws the timer line under the statusbar object, with its end set by currentTime /
 * maxTime.
 */
using UnityEngine;

public class TimerRenderer : MonoBehaviour {

	private LineRenderer line;
	private GameObject status;

	// Use this for initialization
	void Start () {
		this.line = this.gameObject.GetComponent<LineRenderer>();
		this.status = GameObject.Find("statusbar");
	}
	
	// Update is called once per frame
	void Update () {

		// The statusbar x cancels out, so barWidth is always 2.63 + 2.41 = 5.04.
		float barWidth = status.transform.position.x + 2.63F - (status.transform.position.x-2.41F);
		float r = barWidth * GameController.currentTime / GameController.maxTime;
		// With half the time left, r = 2.52 - 2.44 = 0.08.
		r -= 2.44f;
		Vector3 start = new Vector3(status.transform.position.x-2.41F, status.transform.position.y - 0.63F, -4F);
		Vector3 end = new Vector3(r, status.transform.position.y - 0.63F, -4F);

		this.line.SetPosition(0, start);
		this.line.SetPosition(1, end);
	}
}
