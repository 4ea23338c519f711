/*
 * Runs a round: it keeps score, moves and a countdown in static fields, and updates the Score,
 * Moves and MaxScore texts. Chip events drive the counters: each started move spends a move and
 * refills the timer, and each collected spot adds to score, moves and a per-move combo count.
 * LateUpdate runs the clock only while all three chips are still, and banks the combo at that
 * point. It ends the round when all chips are dead, no moves remain or time runs out, saving a new
 * best and showing the game-over screen.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{	
	/// <summary>
	/// Counts collected spots; MoveableBrickGen reads this field, while finalScore is the number
	/// shown on screen.
	/// </summary>
	public static int score = 0;
	public static int finalScore = 0;
	public static int moves = 6;
	/// <summary>
	/// Counts spots collected during the current move; it is squared into finalScore once the chips
	/// settle.
	/// </summary>
	public static int moveScore = 0;
	public static int maxScore = 0;
	public static bool gameOver = false;
	
	public static float maxTime = 10f;
	/// <summary>
	/// Refilled from maxTime when a round starts and when a move starts.
	/// </summary>
	public static float currentTime = GameController.maxTime;
	
	public GameObject timeOut;
	public GameObject combo;
	
	public static GameObject blue;
	public static GameObject red;
	public static GameObject yellow;
	
	// Use this for initialization
	void Start ()
	{
		// Load the saved score
		try{
			// Fills maxScore before the BEST text below is built from it.
			SaveLoad.Load();
		} catch (UnityException ex) {
			Debug.Log (ex);
		}
			
		// Static fields outlive scene reloads, so the flag and the timer are reset here; score and
		// moves are reset at game over.
		gameOver = false;
		currentTime = maxTime;
		blue = GameObject.Find ("Blue");
		red = GameObject.Find ("Red");
		yellow = GameObject.Find ("Yellow");
		GameObject ob = GameObject.Find ("MaxScore");
		ob.GetComponent<GUIText> ().text = "BEST: " + maxScore;
		
		// load interstitial ad
		gameObject.GetComponent<Interstitial>().loadAd();
			
		UpdateScore ();
		UpdateMoves ();
		
		UIController.ShowInitialScreen ();
	}

    void OnEnable() {
        ButtonController.onButtonStateChange += onButtonChangeState;
        SpotController.onSpotStateChange += onSpotChangeState;
    }

    void OnDisable() {
        ButtonController.onButtonStateChange -= onButtonChangeState;
        SpotController.onSpotStateChange -= onSpotChangeState;
    }

    public static void UpdateScore ()
    {
        GameObject.Find ("Score").guiText.text = finalScore.ToString ();
    }

    public static void UpdateMoves ()
    {
        GameObject.Find ("Moves").guiText.text = moves.ToString () + "x";
    }

    /// <summary>
    /// Looks up chips again when the cache is empty or holds destroyed objects, which Unity's
    /// equality treats as null.
    /// </summary>
    public static bool AllChipsAreDead ()
    {
	    if (GameController.blue == null)
			GameController.blue = GameObject.Find ("Blue");
		
		if (GameController.red == null)
			GameController.red = GameObject.Find ("Red");
		
		if (GameController.yellow == null)
			GameController.yellow = GameObject.Find ("Yellow");
		
		return blue.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.dead &&
				red.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.dead && 
				yellow.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.dead;
				
    }
    
    public static bool NoMoves()
    {
    	// Zero moves alone doesn't end the round, because a chip still rolling can collect a spot
    	// and earn a move back.
    	return moves <= 0 && GameController.AllChipsAreSleeping();
    }
    
    public static bool AllChipsAreSleeping ()
    {
        if (GameController.blue == null)
			GameController.blue = GameObject.Find ("Blue");
		
		if (GameController.red == null)
			GameController.red = GameObject.Find ("Red");
		
		if (GameController.yellow == null)
			GameController.yellow = GameObject.Find ("Yellow");
			
        // A chip counts as sleeping when it is idle and either waiting or dead. An idle chip still
        // in onGameMove or hitTarget keeps the clock stopped until its state event arrives.
        return	blue.GetComponent<ButtonMoveStateController>().currentState == ButtonMoveStateController.buttonMoveStates.idle 
        				&& (blue.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.waiting || blue.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.dead) 
				&& red.GetComponent<ButtonMoveStateController>().currentState == ButtonMoveStateController.buttonMoveStates.idle 
        				&& (red.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.waiting || red.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.dead)	
				&& yellow.GetComponent<ButtonMoveStateController>().currentState == ButtonMoveStateController.buttonMoveStates.idle	
        				&& (yellow.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.waiting || yellow.GetComponent<ButtonController>().currentState == ButtonController.buttonStates.dead);
    }
    
    public static bool TimeOut ()
    {
    	return currentTime <= 0;
    }
    
    public static int RandomInt(int start, int end) {
    	return UnityEngine.Random.Range(start, end);
    }

    void LateUpdate() {
       if(!gameOver && AllChipsAreSleeping()) {
            // The timer runs only between moves, and it is refilled whenever a move starts.
            currentTime -= Time.deltaTime;
            
            // update moveScore
            if(moveScore > 0) {
            	// Combo scoring: three spots in one move add 9, while three single-spot moves add
            	// 3.
            	finalScore += moveScore*moveScore;
            	UpdateScore();
            	moveScore = 0;
            }
        }
        
        // Runs on one frame only, because the block below sets gameOver on that same frame.
        if(TimeOut() && !gameOver) {
        	// notify user that time is out
	    	gameObject.GetComponents<AudioSource>()[0].Play();
	    	Instantiate(timeOut, SpotTarget.blue.transform.position, Quaternion.identity);
	    	Instantiate(timeOut, SpotTarget.red.transform.position, Quaternion.identity);
	    	Instantiate(timeOut, SpotTarget.yellow.transform.position, Quaternion.identity);
        }

        if (AllChipsAreDead() || NoMoves() || TimeOut()) {
			if(!gameOver) {
				if(maxScore<finalScore) {
					maxScore = finalScore;
			    	
			    	// save the maxScore
		    		try {
						SaveLoad.Save();
					}
					catch (UnityException ex) {
						Debug.Log (ex);
					}
				}

            	// Resets the counters for the next round; currentTime is refilled in Start
            	// instead.
            	score = 0;
            	moves = 6;
            	moveScore = 0;
            	finalScore = 0;
			
                GameObject ob = GameObject.Find ("MaxScore");
                ob.GetComponent<GUIText> ().text = "BEST: " + maxScore;
                UIController.ShowGameOver ();

				gameOver=true;
				gameObject.GetComponent<Interstitial>().showAd();
			}
		}
    }
    
     // Update is called once per frame
    void Update () {
        // torna por default a tela inicial
        if (Application.platform == RuntimePlatform.Android ) {
			// On Android, Escape during a game ends it like a game over but without the best-score
			// check or save. After game over, it reloads scene 0.
			if (Input.GetKeyUp (KeyCode.Escape)) {
            if(gameOver) {
            	Application.LoadLevel(0);
            } else {
            	score = 0;
            	moves = 6;
            	finalScore = 0;
            	moveScore = 0;
			
                GameObject ob = GameObject.Find ("MaxScore");
                ob.GetComponent<GUIText> ().text = "BEST: " + maxScore;
                UIController.ShowGameOver ();
				
				gameOver=true;
				gameObject.GetComponent<Interstitial>().showAd();
            }
            }
        }
	}

    private void onButtonChangeState(GameObject sender, ButtonController.buttonStates newState) {
        if(newState == ButtonController.buttonStates.onGameMove && !gameOver) {
            GameController.currentTime = GameController.maxTime;	
            // Moves can drop to 0 here; NoMoves then ends the round once the chips are still.
            moves--;
            UpdateMoves();
        }
    }

    private void onSpotChangeState(GameObject sender, SpotController.spotStates newState) {
        if(newState == SpotController.spotStates.collected && !gameOver) {
            moveScore++;
            // The combo label appears from the second spot of a move onward, for example "2x2",
            // then "3x3".
            if(moveScore > 1) {
            	var vec = new Vector3(sender.transform.position.x, sender.transform.position.y, -0.2f);
				GameObject go = Instantiate(combo, vec, Quaternion.identity) as GameObject;
				GUIText text = go.transform.GetChild(0).GetComponent<GUIText>();
				text.text = moveScore + "x" + moveScore;
            }
            score++;
            // Each collected spot gives back one move.
            moves++;
            UpdateScore();
            UpdateMoves();
        }
    }
}
