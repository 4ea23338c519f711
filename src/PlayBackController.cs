/*
 * On mouse-button release, raycasts at the pointer's world position and acts on the object hit.
 * Hitting "play" or "help" resets GameController's static state and loads scene 1 or 2. Hitting
 * "back" loads scene 0.
 */
using UnityEngine;

public class PlayBackController : MonoBehaviour {


	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			// A zero direction with zero distance returns whichever collider lies under the point
			// itself.
			RaycastHit2D hit = Physics2D.Raycast (new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero, 0);

			if(hit.collider != null){
				if(hit.collider.gameObject.Equals(GameObject.Find ("play"))){
					// Static fields survive scene loads, so the game state must be reset before
					// the new scene starts.
					GameController.gameOver = false;
					GameController.score = 0;
					GameController.finalScore = 0;
					GameController.moves = 6;
					GameController.moveScore = 0;
					GameController.maxTime = 10;
					GameController.currentTime = GameController.maxTime;
					Application.LoadLevel(1);
				}else if(hit.collider.gameObject.Equals(GameObject.Find ("back"))){
					Application.LoadLevel(0);
				}else if(hit.collider.gameObject.Equals(GameObject.Find ("help"))){
					GameController.gameOver = false;
					GameController.score = 0;
					GameController.finalScore = 0;
					GameController.moves = 6;
					GameController.moveScore = 0;
					GameController.maxTime = 10;
					GameController.currentTime = GameController.maxTime;
					Application.LoadLevel(2);
				}
				
			}		
		}
	}
}
