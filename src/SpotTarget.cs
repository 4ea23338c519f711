/*
 * Finds the three chips by name. IsOnTarget tests whether a chip lies on the segment between the
 * other two, using a RaycastAll on "Spots Layer". GetTargetPositions returns the positions of the
 * other two chips.
 */
using UnityEngine;

	public class SpotTarget : MonoBehaviour {

		/// <summary>
		/// Each read runs GameObject.Find again, which searches the scene and returns null for a
		/// missing or inactive object.
		/// </summary>
		public static GameObject blue{
			get { return GameObject.Find("Blue"); }
		}
		public static GameObject red{
			get { return GameObject.Find("Red"); }
		}
		public static GameObject yellow{
			get { return GameObject.Find("Yellow"); }
		}

		public static bool IsOnRaycast(Vector3 origin, Vector3 target, GameObject gameObject){

			// Calculates the direction:
			Vector3 direction = target - origin;

			// Calculates the distance:
			float distance = Vector3.Distance(origin, target);

			// Casts all the objects on the raycast shoot:
			int mask = LayerMask.GetMask("Spots Layer");
			// RaycastAll returns every hit up to distance, so a chip counts anywhere along the
			// segment, even behind the origin chip's own collider.
			RaycastHit2D[] list = Physics2D.RaycastAll(origin, direction, distance, mask);

			for (int i=0; i< list.Length; i++){
				if (list[i].collider.gameObject.Equals(gameObject) == true) return true;
			}
			return false;
		}

		/// <summary>
		/// Each chip is tested against the segment of the other two, for example blue between
		/// yellow and red; any other object gives false.
		/// </summary>
		public static bool IsOnTarget(GameObject gameObject){

			if (gameObject.Equals(blue)){
				return IsOnRaycast(yellow.transform.position, red.transform.position, blue);
			}

			if (gameObject.Equals(red)){
				return IsOnRaycast(blue.transform.position, yellow.transform.position, red);
			}

			if (gameObject.Equals(yellow)){
				return IsOnRaycast(red.transform.position, blue.transform.position, yellow);
			}

			return false;
		}

		/// <summary>
		/// Blue gets red then yellow, red gets blue then yellow, and yellow gets red then blue; any
		/// other object gets two zero vectors.
		/// </summary>
		public static Vector3[] GetTargetPositions(GameObject gameObject){
			Vector3[] vectors = new Vector3[2];
			
			if (gameObject.Equals(blue)){
				vectors[0] = red.transform.position;
				vectors[1] = yellow.transform.position;
				return vectors;
			}
			
			if (gameObject.Equals(red)){
				vectors[0] = blue.transform.position;
				vectors[1] = yellow.transform.position;
				return vectors;
			}
			
			if (gameObject.Equals(yellow)){
				vectors[0] = red.transform.position;
				vectors[1] = blue.transform.position;
				return vectors;
			}

			return vectors;
		}
}
