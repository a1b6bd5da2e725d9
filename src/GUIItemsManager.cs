using UnityEngine;
using System.Collections;

/// <summary>
/// A screen. Init plays its entry, after which it is Settled and takes the taps of its items; its
/// ScreenManager plays its exit before removing it. The art is placeholder, so the animations only take time.
/// </summary>
public class GUIItemsManager : MonoBehaviour {
	public eGUI_ITEMS_MANAGER_STATE meState;
	public ScreenManager _screenManager;
	public float _entryTime = 0.1f;
	public float _exitTime = 0.1f;

	public void Init () {
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine(mEntry());
	}
	IEnumerator mEntry () {
		yield return new WaitForSeconds(_entryTime);
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}
	public virtual void OnSelectedEvent (GUIItem item) {
	}
	public virtual void OnEntryAnimationCompleted () {
	}
	public virtual void OnExitAnimationCompleted () {
	}
}
