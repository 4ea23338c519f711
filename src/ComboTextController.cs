/*
 * Each frame, places this object's GUIText at its parent's viewport position, shifted left by 0.04
 * viewport units.
 */
using UnityEngine;

public class ComboTextController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		Vector3 viewportPosition = Camera.main.WorldToViewportPoint(transform.parent.position);
		Vector3 targetPosition = new Vector3(viewportPosition.x - 0.04F, viewportPosition.y, 0F);
		this.guiText.transform.position = targetPosition;
	}
}
