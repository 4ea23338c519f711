/*
 * Spawns moveable bricks at a random x just below wallUp. It adds one extra brick the first time
 * GameController.score lands in each of three bands, up to maxNumberOfBlackChips.
 */
using UnityEngine;

public class MoveableBrickGen : MonoBehaviour {

	public Transform brick;
	public float prob = 0.5f;
	public int blackChipNumber = 0;
	public int maxNumberOfBlackChips = 3;
	
	private bool level1 = false;
	private bool level2 = false;
	private bool level3 = false;
	
	// Use this for initialization
	void Start () {
	}
	
	public void CreateNewMoveableBrick() {
			float xPosition = Random.Range(-1.8f, 1.8f);
			
			GameObject ob = GameObject.Find("wallUp");
			var vec = new Vector3(xPosition, ob.transform.position.y-0.5f, 0.1f);
			
			Instantiate(brick, vec, Quaternion.identity);
	}
	
	public void addNewBlackChip() {
		// Counts only bricks added here; replacements requested by MoveableBrickBehavior don't
		// change blackChipNumber.
		if(blackChipNumber < maxNumberOfBlackChips) {
			blackChipNumber++;
			CreateNewMoveableBrick();
		}
	}
	
	
	void FixedUpdate () {
		// The upper bounds let a score that jumps past a band skip it: going from 9 to 41 sets
		// level2 but never level1.
		if(GameController.score >= 10 && !level1 && GameController.score < 40) {
			addNewBlackChip();
			level1 = true;
		}
		if(GameController.score >= 40 && !level2 && GameController.score < 60) {
			addNewBlackChip();
			level2 = true;
		}
		if(GameController.score >= 60 && !level3) {
			addNewBlackChip();
			level3 = true;
		}
	}
}
