/*
 * Plays a scripted demo on a timer. FixedUpdate accumulates elapsed and moves the selection from
 * blue to red to yellow and back to blue during the first 8 seconds. It then launches blue, yellow
 * and red with fixed forces at about 8, 13 and 17 seconds, and each launch spends a move. At 23
 * seconds it returns to scene 0. Spot collections reported through SpotController's static event
 * add score and return moves.
 */
using UnityEngine;

public class Demo : MonoBehaviour {

    public bool hasPlayed = false;
    public float elapsed = 0f;

    GameObject blue;
    GameObject red;
    GameObject yellow;
    public GameObject hit;

    bool playBlue = false;
    bool playYellow = false;
    bool playRed = false;


    void Start () {
        blue = SpotTarget.blue;
        red = SpotTarget.red;
        yellow = SpotTarget.yellow;
    }

    void Update()
    {
        // On Android the back button arrives as Escape and returns to scene 0 at any point.
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {

            Application.LoadLevel(0);

        }
    }


    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static event from calling this
    /// component after it is disabled or destroyed.
    /// </summary>
    void OnEnable()
    {
        SpotController.onSpotStateChange += onSpotChangeState;
    }

    void OnDisable()
    {
        SpotController.onSpotStateChange -= onSpotChangeState;
    }

    void FixedUpdate() {

        // A game-over flag is cleared on every step, so it cannot stay set while the demo runs.
        if (GameController.gameOver == true)
        {
            GameController.gameOver = false;
        }
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so elapsed counts simulated
        // seconds.
        elapsed += Time.deltaTime;
        if (!hasPlayed) {
			if (elapsed < 2) {
			blue.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.selected);
			}else if(elapsed < 4){
				blue.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.unSelected);
				red.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.selected);
			}else if(elapsed < 6){
				red.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.unSelected);
				yellow.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.selected);
			}else if(elapsed < 8){
				yellow.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.unSelected);
				blue.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.selected);
			}else if(elapsed < 9 && playBlue == false){
				blue.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.selected);
				blue.rigidbody2D.AddForce(new Vector2(-0.3f,1f) * 250);
				blue.GetComponent<ButtonController>().changeState(ButtonController.buttonStates.onGameMove);
				// Each launch spends one move and refreshes the moves display.
				GameController.moves--;
				GameController.UpdateMoves();
				playBlue = true;
			}else if(elapsed >= 13 && playYellow == false){
				yellow.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.selected);
				yellow.rigidbody2D.AddForce(new Vector2(0.3f,0.3f) * 600);
				yellow.GetComponent<ButtonController>().changeState(ButtonController.buttonStates.onGameMove);
				GameController.moves--;
				GameController.UpdateMoves();
				playYellow = true;
			}else if(elapsed >= 17 && playRed == false){
				red.GetComponent<ButtonSelectionStateController>().changeState(ButtonSelectionStateController.buttonSelectionStates.selected);
				red.rigidbody2D.AddForce(new Vector2(-0.3f,1f) * 250);
				red.GetComponent<ButtonController>().changeState(ButtonController.buttonStates.onGameMove);
				GameController.moves--;
				GameController.UpdateMoves();
				playRed = true;
			}else if(elapsed >= 23){
				Application.LoadLevel (0);
			}
		}
		
	}
	
	private void onSpotChangeState(GameObject sender, SpotController.spotStates newState) {
		// Each collected spot adds one to finalScore and gives back one move, then both displays
		// are refreshed.
		if (newState == SpotController.spotStates.collected) {
			GameController.finalScore ++;
			GameController.moves ++;
			GameController.UpdateScore();
			GameController.UpdateMoves();
		}
	}

}
