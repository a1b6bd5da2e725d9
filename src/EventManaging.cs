using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The game's events; the gameplay listens to them.
/// </summary>
public class EventManaging : MonoBehaviour {
	public static EventManaging instance;
	public UnityEvent GameResume = new UnityEvent();

	void Awake () {
		instance = this;
	}
}
