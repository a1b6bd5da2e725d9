/*
 * Component whose Start and Update are empty, so it does nothing at run time.
 */
using UnityEngine;

public class RLoadingGame : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	
	}
}
