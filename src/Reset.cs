/*
 * Publishes itself as Reset.instances on Awake, and on Start sets the saved _playerMatchCount
 * preference to zero.
 */
using UnityEngine;

public class Reset : MonoBehaviour {
	public AudioSource _audio;
	public static Reset instances;
	public ScreenManager _screenManager;
	void Awake(){
		instances = this;

	}
	void Start () {
		PlayerPrefs.SetInt("_playerMatchCount",0);
		}
}
