/*
 * Once at start, scales the GUIText pixel offset per axis and its font size by the screen width,
 * against a 640x320 reference.
 */
using UnityEngine;

	public class ResponsiveText : MonoBehaviour {
		
		public float origW = 640F; public float origH = 320F;
		
		void Start () {
			float scaleW = Screen.width/this.origW;
			float scaleH = Screen.height/this.origH;
			
			GUIText gui = this.gameObject.GetComponent<GUIText>();
			
			Vector2 _offset = gui.pixelOffset;
			int _fontsize = gui.fontSize;
			
			gui.pixelOffset = new Vector2(_offset.x*scaleW,_offset.y*scaleH);
			// On a 1280-wide screen a size-20 font becomes 40; the cast drops any fraction.
			gui.fontSize = (int)(_fontsize*scaleW);
		}
	}
