using UnityEngine;

public class GameMessaBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// One upward impulse at start. Nothing here pushes the object again.
		gameObject.rigidbody2D.AddForce (new Vector2 (0, 200));
	}

}
