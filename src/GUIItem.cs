using UnityEngine;

/// <summary>
/// A tappable item of a screen: a tap reports it to the screen it stands under.
/// </summary>
public class GUIItem : MonoBehaviour {
	protected virtual void OnMouseUp () {
		for (Transform t = transform.parent; t != null; t = t.parent) {
			GUIItemsManager screen = t.GetComponent<GUIItemsManager>();
			if (screen != null) {
				screen.OnSelectedEvent(this);
				return;
			}
		}
	}
}
