using UnityEngine;
using System;

/// <summary>
/// Start shows the same randomly chosen animal sprite on both sides of the popup.
/// </summary>
public class WelcomPopup : MonoBehaviour {

	/// <summary>
	/// Hình bên trái
	/// </summary>
	public UISprite LeftAnimal;

	/// <summary>
	/// Hình bên phải
	/// </summary>
	public UISprite RightAnimal;

	public WelcomPopup() { }
	
	// Use this for initialization
	void Start () {
		System.Random Rand = new System.Random ();
		// The upper bound is exclusive, so sprite names run from "0" to "41".
		int RandomNumber = Rand.Next (0, 42);
		LeftAnimal.spriteName = RandomNumber.ToString();
		RightAnimal.spriteName = RandomNumber.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
