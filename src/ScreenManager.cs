using UnityEngine;
using System.Collections;

/// <summary>
/// Shows one screen at a time. Its screens are its inactive children (prefabs), named as LoadScreen asks
/// for them; each is shown as a fresh copy, and the first is shown when the manager starts.
/// </summary>
public class ScreenManager : MonoBehaviour {
	GUIItemsManager mCurrent;

	void Start () {
		Show(transform.GetChild(0).name);
	}
	/// <summary>
	/// The current screen exits, then the screen called name enters. Asked while a screen is exiting, it
	/// does nothing.
	/// </summary>
	public void LoadScreen (string name) {
		if (mCurrent != null)
			StartCoroutine(mChange(name));
	}
	/// <summary>
	/// The current screen exits, then the screen manager itself is destroyed.
	/// </summary>
	public void closeScreenManager () {
		LoadScreen(null);
	}
	IEnumerator mChange (string name) {
		GUIItemsManager screen = mCurrent;
		mCurrent = null;
		screen.meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		yield return new WaitForSeconds(screen._exitTime);
		screen.OnExitAnimationCompleted();
		Destroy(screen.gameObject);
		if (name == null)
			Destroy(gameObject);
		else
			Show(name);
	}
	void Show (string name) {
		for (int i = 0; i < transform.childCount; i++) {
			GameObject prefab = transform.GetChild(i).gameObject;
			if (prefab.name == name && !prefab.activeSelf) {
				GameObject screen = (GameObject)Instantiate(prefab);
				screen.transform.parent = transform;
				mCurrent = screen.GetComponent<GUIItemsManager>();
				mCurrent._screenManager = this;
				return;
			}
		}
	}
}
