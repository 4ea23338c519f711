/*
 * On a mouse press, a point raycast at the cursor on layer 8 picks a chip, and SelectSpot marks it
 * selected and the other two unselected. Static helpers read or clear the isSelected flags of the
 * Blue, Yellow and Red objects that SpotTarget finds by name. Every SpotSelect instance runs the
 * raycast, so one click can call SelectSpot several times with the same result.
 */
using UnityEngine;

	public class SpotSelect : MonoBehaviour {

		public Sprite selected;
		public Sprite idle;

		public bool isSelected;
		
		// Update is called once per frame
		void Update () {
			if (Input.GetMouseButtonDown(0)) {
				// Vector2.zero makes the cast a point test at the cursor, and 1 << 8 limits it to
				// layer 8.
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, Mathf.Infinity, 1 << 8);
				if (hit.collider != null) SelectSpot(hit.collider.gameObject);
			}
		}

		public static void UnselectAll(){
			SpotTarget.blue.GetComponent<SpotSelect>().isSelected = false;
			SpotTarget.yellow.GetComponent<SpotSelect>().isSelected = false;
			SpotTarget.red.GetComponent<SpotSelect>().isSelected = false;
		}

		/// <summary>
		/// An object that is none of the three chips changes nothing, so the earlier selection
		/// stays.
		/// </summary>
		public static void SelectSpot(GameObject go){
			if ( go.Equals( SpotTarget.blue) ) {
				SpotTarget.blue.GetComponent<SpotSelect>().isSelected = true;
				SpotTarget.yellow.GetComponent<SpotSelect>().isSelected = false;
				SpotTarget.red.GetComponent<SpotSelect>().isSelected = false;
			} else {
				 if ( go.Equals ( SpotTarget.yellow) ){
					SpotTarget.blue.GetComponent<SpotSelect>().isSelected = false;
					SpotTarget.yellow.GetComponent<SpotSelect>().isSelected = true;
					SpotTarget.red.GetComponent<SpotSelect>().isSelected = false;
				} else {
					if ( go.Equals ( SpotTarget.red)){
						SpotTarget.blue.GetComponent<SpotSelect>().isSelected = false;
						SpotTarget.yellow.GetComponent<SpotSelect>().isSelected = false;
						SpotTarget.red.GetComponent<SpotSelect>().isSelected = true;
					}
				}
			}
		}

		public static bool IsSelected(GameObject go){
			return go.GetComponent<SpotSelect> ().isSelected;
		}

		/// <summary>
		/// Checks blue, then red, then yellow, returning the first selected chip, or null when none
		/// is selected.
		/// </summary>
		public static GameObject GetSelected(){
			if (SpotTarget.blue.GetComponent<SpotSelect> ().isSelected)
				return SpotTarget.blue;
			if (SpotTarget.red.GetComponent<SpotSelect> ().isSelected)
				return SpotTarget.red;
			if (SpotTarget.yellow.GetComponent<SpotSelect> ().isSelected)
				return SpotTarget.yellow;
			return null;
		}

}
