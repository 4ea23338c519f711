/*
 * Shows or hides the game-over screen and the three chips by finding named scene objects and
 * switching their renderers and colliders. ShowInitialScreen hides the game-over set and shows the
 * chips.
 */
using UnityEngine;

	/// <summary>
	/// This is a plain static class rather than a MonoBehaviour, so it can be called without an
	/// instance, but each call searches the scene by name.
	/// </summary>
	public class UIController{

	/// <summary>
	/// Colliders are switched together with sprites, so play and help take clicks only while they
	/// are visible.
	/// </summary>
	public static void ShowGameOver (){
		GameObject.Find("MaxScore").GetComponent<GUIText>().enabled = true;
		GameObject.Find("play").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("play").GetComponent<PolygonCollider2D>().enabled = true;
		GameObject.Find("help").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("help").GetComponent<PolygonCollider2D>().enabled = true;
		GameObject.Find("gameover").GetComponent<SpriteRenderer>().enabled = true;
	}
	
	/// <summary>
	/// Only components are disabled, never the objects, so GameObject.Find can still locate them
	/// for the next Show call.
	/// </summary>
	public static void HideGameOver (){
		GameObject.Find("MaxScore").GetComponent<GUIText>().enabled = false;
		GameObject.Find("play").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("play").GetComponent<PolygonCollider2D>().enabled = false;
		GameObject.Find("help").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("help").GetComponent<PolygonCollider2D>().enabled = false;
		GameObject.Find("gameover").GetComponent<SpriteRenderer>().enabled = false;
	}

	public static void ShowInitialScreen (){
		HideGameOver ();
		ShowChips ();
	}

	/// <summary>
	/// The chips' colliders follow their sprites, so hidden chips get no raycast hits and set off
	/// no spot triggers.
	/// </summary>
	public static void ShowChips (){
		GameObject.Find("Red").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("Red").GetComponent<CircleCollider2D>().enabled = true;
		GameObject.Find("Blue").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("Blue").GetComponent<CircleCollider2D>().enabled = true;
		GameObject.Find("Yellow").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("Yellow").GetComponent<CircleCollider2D>().enabled = true;
	}

	public static void HideChips (){
		GameObject.Find("Red").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("Red").GetComponent<CircleCollider2D>().enabled = false;
		GameObject.Find("Blue").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("Blue").GetComponent<CircleCollider2D>().enabled = false;
		GameObject.Find("Yellow").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("Yellow").GetComponent<CircleCollider2D>().enabled = false;
	}

}
