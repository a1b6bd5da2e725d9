using UnityEngine;

/// <summary>
/// A button: shows _texSelectedState while pressed and _texNormalState otherwise; a disabled button
/// reports no taps.
/// </summary>
public class GUIItemButton : GUIItem {
	public Texture2D _texNormalState;
	public Texture2D _texSelectedState;
	bool mDisabled;

	public void setDisabled (bool disabled) {
		mDisabled = disabled;
	}
	void OnMouseDown () {
		if (!mDisabled)
			guiTexture.texture = _texSelectedState;
	}
	protected override void OnMouseUp () {
		if (mDisabled)
			return;
		guiTexture.texture = _texNormalState;
		base.OnMouseUp();
	}
}
