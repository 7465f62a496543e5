/*
 * A push-button effect for a GUI texture. Pressing shows the glow texture and shrinks the inset by
 * 5.5 percent about its centre. Releasing over the button or leaving it restores the texture
 * captured in Awake and the inset recorded in Start. Every handler acts only while flag is 0.
 * Start sets flag to 0, and any other value makes the handlers leave the button in its current
 * state.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable()]
public class ZoomingGUIButtons : MonoBehaviour
{
	private Texture2D normalTexture;

	public int flag;

	public Texture2D glowTexture;

	/// <summary>
	/// Percent of each original dimension removed on press. For example, a 120 by 40 inset loses
	/// 6.6 and 2.2.
	/// </summary>
	private float ConstantPercentage = 5.5f;

	private float height;

	private float width;

	private float ActualHeight;

	private float ActualWidth;

	private float ActualX;

	private float ActualY;

	public virtual void Awake()
	{
		// Captured before Start or any mouse event, so the restores return the original image.
		normalTexture = this.GetComponent<GUITexture>().texture as Texture2D;
	}

	public virtual void Start()
	{
		ActualHeight = this.GetComponent<GUITexture>().pixelInset.height;
		ActualWidth = this.GetComponent<GUITexture>().pixelInset.width;
		height = this.GetComponent<GUITexture>().pixelInset.height * ConstantPercentage / 100;
		width = this.GetComponent<GUITexture>().pixelInset.width * ConstantPercentage / 100;
		ActualX = this.GetComponent<GUITexture>().pixelInset.x;
		ActualY = this.GetComponent<GUITexture>().pixelInset.y;
		// Overrides any Inspector value, so the button starts active.
		flag = 0;
	}

	public virtual void OnMouseEnter()
	{
	}

	public virtual void OnMouseExit()
	{
		// Leaving while pressed undoes the press. A release away from the element does not reach
		// OnMouseUpAsButton, so this handler is what restores the button.
		if (flag == 0)
		{
			this.GetComponent<GUITexture>().texture = normalTexture;
			Rect inset = this.GetComponent<GUITexture>().pixelInset;
			inset.height = ActualHeight;
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.width = ActualWidth;
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.x = ActualX;
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.y = ActualY;
			this.GetComponent<GUITexture>().pixelInset = inset;
		}
	}

	public virtual void OnMouseDown()
	{
		if (flag == 0)
		{
			this.GetComponent<GUITexture>().texture = glowTexture;
			Rect inset = this.GetComponent<GUITexture>().pixelInset;
			// Shrinks from the current size. The release and exit handlers return it to the
			// recorded size.
			inset.height = inset.height - height;
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.width = inset.width - width;
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			// Recentres from the recorded origin, so a 120-wide inset at x 50 shrinks to 113.4 and
			// moves to x 53.3.
			inset.x = ActualX + ((ActualWidth - inset.width) / 2);
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.y = ActualY + ((ActualHeight - inset.height) / 2);
			this.GetComponent<GUITexture>().pixelInset = inset;
		}
	}

	public virtual void OnMouseUpAsButton()
	{
		if (flag == 0)
		{
			this.GetComponent<GUITexture>().texture = normalTexture;
			Rect inset = this.GetComponent<GUITexture>().pixelInset;
			inset.height = ActualHeight;
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.width = ActualWidth;
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.x = ActualX;
			this.GetComponent<GUITexture>().pixelInset = inset;
			inset = this.GetComponent<GUITexture>().pixelInset;
			inset.y = ActualY;
			this.GetComponent<GUITexture>().pixelInset = inset;
		}
	}
}
