/*
 * Fades the sprite's alpha from maximum to minimum with SmoothStep over three seconds, destroying
 * the object once the alpha reaches 0, which needs minimum to be 0.
 */
using UnityEngine;

	public class FadeInOut : MonoBehaviour {

		public float maximum = 1.0F;
		public float minimum;
		
		public float duration = 2.0F;
		private float startTime;
		
		public SpriteRenderer sprite;

		// Use this for initialization
		void Start () 
		{
			// This replaces any inspector duration with three seconds.
			this.duration = 3.0F;
			this.startTime = Time.time;
			this.sprite = this.gameObject.GetComponent<SpriteRenderer>();
		}
		
		// Update is called once per frame
		void Update () 
		{
			float t = (Time.time - startTime) / duration;
			this.sprite.color = new Color(1F, 1F, 1F, Mathf.SmoothStep(maximum, minimum, t));

			if (sprite.color.a == 0)
			{
				Destroy(this.gameObject);
			}
		}
	}
