/*
 * Builds the scrolling wall of bricks one row at a time. Whenever an object leaves this trigger,
 * brickCounter is raised, and the next Update calls newBrickLine. That method picks a row pattern
 * from GameController.score and places one piece in each column at fX, sX and tX, all at height
 * fY. It then moves fY up for the next row. Color codes 1 to 3 give bricks, and any other code
 * gives the empty object, so higher scores produce rows with more gaps.
 */
using UnityEngine;

public class BGlooper : MonoBehaviour {

	public float nextY = 1.82f;
	public float sX = 0;
	public float fX = -1.82f;
	public float tX = 1.82f;
	public float fY = 4.86f;
	public int brickCounter = 0;
	public GameObject empty;



	void Start () {
	}


	void OnTriggerEnter2D(Collider2D other) {


	}

	void OnTriggerExit2D(Collider2D other) {
		brickCounter ++;
	}

	void newBrickLine() {

		// Below 40 all three columns get random colors, from 40 to 79 one column is empty, and
		// from 80 on two columns are empty.
		if (GameController.score < 40) {

			int result;

			// With int bounds, Random.Range excludes the upper bound, so each color is 1, 2 or 3
			// and never the empty code 4.
			result = Random.Range(1,4);
			newBrickAt (result, fX, fY);

			result = Random.Range(1,4);
			newBrickAt (result, sX, fY);

			result = Random.Range(1,4);
			newBrickAt (result, tX, fY);

			// Each row sits half of nextY above the last; with the defaults fY goes 4.86, 5.77,
			// 6.68 and so on.
			fY += (nextY / 2);
		} else if (GameController.score < 80) {
			newBrickLine40();
		} else {
			newBrickLine80();

		}

	}

	void newBrickLine40() {
		int result;
		result = Random.Range (1, 4);


		if (result == 1) {
			newBrickAt (4, fX, fY);
			result = Random.Range(1,4);
			newBrickAt (result, sX, fY);			

			result = Random.Range(1,4);
			newBrickAt (result, tX, fY);

			fY += (nextY / 2);
		} else if (result == 2) {
			result = Random.Range(1,4);
			newBrickAt (result, fX, fY);
			newBrickAt (4, sX, fY);			

			result = Random.Range(1,4);
			newBrickAt (result, tX, fY);

			fY += (nextY / 2);
		} else {
			result = Random.Range(1,4);
			newBrickAt (result, fX, fY);
			result = Random.Range(1,4);
			newBrickAt (result, sX, fY);			

			newBrickAt (4, tX, fY);

			fY += (nextY / 2);
		}
	}
	void newBrickLine80() {
		int result;
		result = Random.Range (1, 4);
		if (result == 1) {
			result = Random.Range(1,4);
			newBrickAt (result, fX, fY);			
			newBrickAt (4, sX, fY);
			newBrickAt (4, tX, fY);

			fY += (nextY / 2);

		} else if (result == 2) {
			result = Random.Range(1,4);
			newBrickAt (result, sX, fY);			
			newBrickAt (4, fX, fY);
			newBrickAt (4, tX, fY);

			fY += (nextY / 2);
		} else {
			result = Random.Range(1,4);
			newBrickAt (result, tX, fY);			
			newBrickAt (4, fX, fY);
			newBrickAt (4, sX, fY);
			fY += (nextY / 2);
		}

	}


	/// <summary>
	/// Colors 1 to 3 clone a scene object that is looked up by name on every call, and any other
	/// value, such as 4, places the empty object; every piece sits at z = 1.
	/// </summary>
	void newBrickAt(int color, float x, float y) {

		if (color == 1) {
			Instantiate (GameObject.Find ("BlueBrick"), new Vector3 (x, y, 1), Quaternion.identity);
		} else if (color == 2) {
			Instantiate (GameObject.Find ("RedBrick"), new Vector3 (x, y, 1), Quaternion.identity);
		} else if (color == 3) {
			Instantiate (GameObject.Find ("YellowBrick"), new Vector3 (x, y, 1), Quaternion.identity);
		}else{
			Instantiate (empty, new Vector3 (x, y, 1), Quaternion.identity);
		}

	}


	void Update () {

		// The counter is reset rather than decremented, so several exits within one frame still
		// spawn only one row.
		if (brickCounter > 0) {
			brickCounter = 0;
			newBrickLine ();
		}
	}
}
