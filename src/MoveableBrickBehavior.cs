/*
 * Moves a brick sideways at a random speed with a random gravity scale, and reverses it on the
 * side walls. FixedUpdate rewrites the whole velocity on each step. Touching an object named
 * bar_strength destroys the brick and asks MoveableBrickGen for a replacement.
 */
using UnityEngine;

public class MoveableBrickBehavior : MonoBehaviour {

	public float minX;
	public float maxX;
	
	public bool leftRight = true;
	public float velocity = 1;
	
	// Use this for initialization
	void Start () {
		// The integer Range excludes its upper bound, so lr is 1 or 2, giving an even choice of
		// direction.
		int lr = Random.Range(1,3);
		leftRight = (lr == 1) ? true:false;
		velocity = Random.Range(0.5f, 2f);
		float gravityScale = Random.Range(0.5f, 2f);
		gameObject.GetComponent<Rigidbody2D>().gravityScale = gravityScale;
	}
	
	void OnCollisionEnter2D (Collision2D other)
	{
		
		if(other.gameObject.name.Contains("wallLeft") 
			|| other.gameObject.name.Contains("wallRight")) {
			leftRight = !leftRight;
		}
		else if(other.gameObject.name.Contains("bar_strength")) {
			Destroy(this.gameObject);
			
			GameObject generator = GameObject.Find("MoveableBrickGenerator");
			generator.GetComponent<MoveableBrickGen>().CreateNewMoveableBrick();
		}
	}
	
	void FixedUpdate () {
		if(leftRight) {
			// The y component is set to 0 here on each physics step, so gravity adds only one step
			// of fall at a time.
			gameObject.rigidbody2D.velocity = Vector2.right * velocity;
		}
		else {
			gameObject.rigidbody2D.velocity = -Vector2.right * velocity;
		}
		
	}
	
	void Update () {
	}
}
