/*
 * Launches a chip on mouse release with force from the Player's MouseDrag. While the chip moves,
 * FixedUpdate keeps its last two positions and velocities. From these it plays a hit once the chip
 * lies between the other two chips, returns the chip to idle when it stops, and kills it when a
 * move ends without a hit.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class SpotMove : MonoBehaviour {

	public bool isAlive = true;

	public Sprite dead;
	public Sprite idle;

	public GameObject hit;
	public GameObject miss;

	private MouseDrag mouseDrag;
	
	public float force = 200F;
	public float minDistance = 0.2F;

	public bool isOnGameMove;
	public bool hasHitTheLastTarget;

	public float minaDelta = 0.1F;

	/// <summary>
	/// Index 0 holds the previous physics step and index 1 the latest; FixedUpdate shifts them only
	/// while a move is running.
	/// </summary>
	private Vector3[] positions = new Vector3[2];
	private Vector3[] velocity = new Vector3[2];

	// Use this for initialization
	void Start () {
		GameObject player = GameObject.Find("Player");
		this.mouseDrag = player.GetComponent<MouseDrag>();

		this.positions[0] = Vector3.zero;
		this.positions[1] = Vector3.zero;

		this.velocity[0] = Vector3.zero;
		this.velocity[1] = Vector3.zero;
	}

	//aux func
	public bool isStopping() {
		// True when speed fell since the previous step, for example 2.0 then 1.5.
		float lastSpeed = this.velocity[0].magnitude;
		float speed = this.velocity[1].magnitude;
		return (lastSpeed > speed);
	}
	
	//aux func
	public bool isStopped() {
		// True when the chip moved less than minaDelta world units between the two recorded steps.
		float delta = Vector3.Distance(this.positions[0], this.positions[1]);
		return (delta < this.minaDelta);
	}

	void FixedUpdate () {

		if (this.isOnGameMove){

			this.positions[0] = this.positions[1];
			this.positions[1] = this.gameObject.transform.position;

			this.velocity[0] = this.velocity[1];
			this.velocity[1] = this.rigidbody2D.velocity;

			// hasHitTheLastTarget lets the hit sound and effect play once per move, however many
			// steps the chip stays on the line.
			if (SpotTarget.IsOnTarget(this.gameObject) && !this.hasHitTheLastTarget){
				this.gameObject.GetComponents<AudioSource>()[0].Play();
				this.hasHitTheLastTarget = true;

				Instantiate(this.hit, this.gameObject.transform.position, Quaternion.identity);
			}

			// Ending a move needs both a falling speed and a short step.
			if (this.isStopping() && this.isStopped() && this.isAlive == true) {
				this.isOnGameMove = false;
				this.GetComponent<SpriteRenderer>().sprite = idle;
			}

		} else if (this.hasHitTheLastTarget == false && this.isAlive == true) {
			// isto significa que a peça morreu uma vez, já não pode estar viva!
			if (this.isStopped()){
				// After a move ends without a hit, positions stop updating, so the last two
				// samples still pass isStopped and the chip dies; isAlive false then bars this
				// branch.
				this.isAlive = false;
				this.GetComponent<SpriteRenderer>().sprite = dead;
				Instantiate(this.miss, this.gameObject.transform.position, Quaternion.identity);

				this.gameObject.GetComponents<AudioSource>()[1].Play();
			} else {
				// A chip that is not yet stopped resumes tracking.
				this.isOnGameMove = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// A launch needs a release while this chip is selected, a drag longer than minDistance, a
		// live chip at rest, moves left and no game over.
		if (!GameController.gameOver && Input.GetMouseButtonUp(0) && GetComponent<SpotSelect>().isSelected
		    && mouseDrag.size > this.minDistance && this.isAlive == true && this.isOnGameMove == false && GameController.moves > 0) {
			GetComponent<SpotSelect>().isSelected = false;
			// The force is direction times size times force: direction (0,1), size 0.5 and force
			// 200 give (0,100).
			this.rigidbody2D.AddForce(new Vector2(mouseDrag.direction.x * mouseDrag.size * this.force, mouseDrag.direction.y * mouseDrag.size * this.force));

			// Each launch refills the timer and spends one move.
			GameController.currentTime = GameController.maxTime;

			this.isOnGameMove = true;
			this.hasHitTheLastTarget = false;

			GameController.moves -= 1;
			GameController.UpdateMoves();
		}
	}
}
