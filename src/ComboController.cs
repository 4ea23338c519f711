/*
 * Fades a sprite and the GUIText on its first child from maximum to minimum alpha over three
 * seconds, then destroys the object.
 */
using UnityEngine;

	public class ComboController : MonoBehaviour {

		public float maximum = 1.0F;
		public float minimum;
		
		public float duration = 2.0F;
		private float startTime;

		public SpriteRenderer sprite;
		public GUIText text;

		// Use this for initialization
		void Start () {
			// This overrides any inspector value, so the fade always lasts three seconds.
			this.duration = 3.0F;
			this.startTime = Time.time;
			this.sprite = this.gameObject.GetComponent<SpriteRenderer>();
			this.text = this.gameObject.transform.GetChild(0).GetComponent<GUIText>();
		}
		
		// Update is called once per frame
		void Update () {
			float t = (Time.time - startTime) / duration;
			this.sprite.color = new Color(1F, 1F, 1F, Mathf.SmoothStep(maximum, minimum, t));
			this.text.material.color = new Color(1F, 1F, 1F, Mathf.SmoothStep(maximum, minimum, t));
			// SmoothStep clamps t, so once duration has passed the alpha settles on minimum; this
			// check only destroys the object when minimum is 0, its default.
			if (text.material.color.a == 0) {
				Destroy(this.gameObject);
			}
		}
	}
