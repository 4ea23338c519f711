using UnityEngine;

public class CleanerBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Whatever leaves this trigger is destroyed, whatever its type.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
		Destroy (other.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
