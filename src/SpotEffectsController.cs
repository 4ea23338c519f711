using UnityEngine;

	/// <summary>
	/// Reacts only to onSpotStateChange events sent by its own object. On on, it swaps in the on
	/// sprite and plays the first AudioSource. On off, it swaps in the off sprite. On collected, it
	/// swaps in the collected sprite, spawns plusOne at the spot and plays the second AudioSource.
	/// </summary>
	public class SpotEffectsController : MonoBehaviour {

		public Sprite on;
		public Sprite off;
		public Sprite collected;

		public GameObject plusOne;

		// Use this for initialization
		void Start () {
		}

		void OnEnable () {
			SpotController.onSpotStateChange += onSpotStateChange;
		}

		void OnDisable () {
			SpotController.onSpotStateChange -= onSpotStateChange;
		}

		// Update is called once per frame
		void Update () {
		}

		void onSpotStateChange (GameObject sender, SpotController.spotStates newState) {
			// Every subscriber receives every spot's events, so this check keeps each spot's
			// effects to itself.
			if (sender.Equals(this.gameObject)) {
				if (newState == SpotController.spotStates.on) {
					this.gameObject.GetComponent<SpriteRenderer>().sprite=on;
					// Playing the first AudioSource here, and the second on collect, needs two
					// AudioSources on the object.
					this.gameObject.GetComponents<AudioSource>()[0].Play();
				}
				else if (newState == SpotController.spotStates.off) {
					this.gameObject.GetComponent<SpriteRenderer>().sprite=off;
				}
				else if (newState == SpotController.spotStates.collected) {
					this.gameObject.GetComponent<SpriteRenderer>().sprite=collected;
					Instantiate (plusOne, this.gameObject.transform.position, Quaternion.identity);
					this.gameObject.GetComponents<AudioSource>()[1].Play();
				}
			}
		}
	}
