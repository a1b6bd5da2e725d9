using UnityEngine;

/// <summary>
/// The player's flick of the ball.
/// </summary>
public class FlickHandlerScript : MonoBehaviour {
	public static FlickHandlerScript instance;
	public bool startflick;

	void Awake () {
		instance = this;
	}
}
