/*
 * Each frame, sets a GUI texture's pixel width from the current life, so the bar shrinks or grows
 * with it.
 */
using UnityEngine;

[System.Serializable]
public partial class LifeBar : MonoBehaviour
{
	public float life;
	public float maxWidth;
	float pixelToLifeRatio;
	// The bar: its GUITexture's width shows life.
	public GameObject lifeBar;

	public LifeBar()
	{
		life = 100;
		maxWidth = 250;
	}

	public virtual void Start()
	{
		// Fixes pixels per life point from the starting values, for example 250 / 100 = 2.5, so
		// life 40 later draws a 100-pixel bar.
		pixelToLifeRatio = maxWidth / life;
	}

	public virtual void Update()
	{
		Rect inset = lifeBar.guiTexture.pixelInset;
		inset.width = life * pixelToLifeRatio;
		lifeBar.guiTexture.pixelInset = inset;
	}

}
