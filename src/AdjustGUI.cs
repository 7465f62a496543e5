/*
 * Rescales screen-space GUI elements once, from a 480 by 320 layout to the current screen. Every
 * texture inset and text offset is multiplied by width and height ratios, and text fonts are
 * swapped when the width ratio reaches 1.5. The arrays are then cleared and the component removes
 * itself, so the scaling runs only once per instance.
 */
using System;
using UnityEngine;

[System.Serializable()]
public class AdjustGUI : MonoBehaviour
{
	public GUITexture[] TextureArray;

	public GUIText[] TextArray1;

	public GUIText[] TextArray2;

	public Font BigFont1;

	public Font BigFont2;

	public float wmult;

	public float hmult;

	public virtual void Awake()
	{
		// The float divisors keep the ratios fractional. For example, a 960 by 640 screen gives
		// wmult = 2 and hmult = 2, so an inset at x = 10 with width 100 becomes x = 20 with width
		// 200.
		this.wmult = Screen.width / 480f;
		this.hmult = Screen.height / 320f;
		for (int i = 0; i < this.TextureArray.Length; i++)
		{
			// Rect is a struct, so each field is changed on a copy and written back. x and width
			// are scaled by wmult, and y and height by hmult.
			Rect inset = this.TextureArray[i].pixelInset;
			inset.x = this.TextureArray[i].pixelInset.x * this.wmult;
			this.TextureArray[i].pixelInset = inset;
			inset = this.TextureArray[i].pixelInset;
			inset.y = this.TextureArray[i].pixelInset.y * this.hmult;
			this.TextureArray[i].pixelInset = inset;
			inset = this.TextureArray[i].pixelInset;
			inset.width = this.TextureArray[i].pixelInset.width * this.wmult;
			this.TextureArray[i].pixelInset = inset;
			inset = this.TextureArray[i].pixelInset;
			inset.height = this.TextureArray[i].pixelInset.height * this.hmult;
			this.TextureArray[i].pixelInset = inset;
		}
		this.TextureArray = null;
		for (int i = 0; i < this.TextArray1.Length; i++)
		{
			Vector2 offset = this.TextArray1[i].pixelOffset;
			offset.x = this.TextArray1[i].pixelOffset.x * this.wmult;
			this.TextArray1[i].pixelOffset = offset;
			offset = this.TextArray1[i].pixelOffset;
			offset.y = this.TextArray1[i].pixelOffset.y * this.hmult;
			this.TextArray1[i].pixelOffset = offset;
			// A ratio of 1.5 or more means a screen at least 720 pixels wide, and those screens
			// get the larger font.
			if (this.wmult >= 1.5f)
			{
				this.TextArray1[i].font = this.BigFont1;
			}
		}
		this.TextArray1 = null;
		for (int i = 0; i < this.TextArray2.Length; i++)
		{
			Vector2 offset = this.TextArray2[i].pixelOffset;
			offset.x = this.TextArray2[i].pixelOffset.x * this.wmult;
			this.TextArray2[i].pixelOffset = offset;
			offset = this.TextArray2[i].pixelOffset;
			offset.y = this.TextArray2[i].pixelOffset.y * this.hmult;
			this.TextArray2[i].pixelOffset = offset;
			if (this.wmult >= 1.5f)
			{
				this.TextArray2[i].font = this.BigFont2;
			}
		}
		this.TextArray2 = null;
		// Only this component is destroyed, so the GameObjects and their rescaled elements stay in
		// place.
		UnityEngine.Object.Destroy(this);
	}
}
