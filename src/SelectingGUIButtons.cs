/*
 * Swaps a GUI texture to a glow image while the pointer is over it. When the pointer leaves, it
 * restores the texture captured in Awake and resets the inset to the whole-pixel size recorded in
 * Start.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable()]
public class SelectingGUIButtons : MonoBehaviour
{
	private Texture2D normalTexture;

	public Texture2D glowTexture;

	private float ConstantPercentage = 1.5f;

	private int height;

	private int width;

	private int ActualHeight;

	private int ActualWidth;

	public virtual void Awake()
	{
		normalTexture = this.GetComponent<GUITexture>().texture as Texture2D;
	}

	public virtual void Start()
	{
		// The casts truncate to whole pixels, so an inset 100.7 high is reset to 100 on exit.
		ActualHeight = (int)(this.GetComponent<GUITexture>().pixelInset.height);
		ActualWidth = (int)(this.GetComponent<GUITexture>().pixelInset.width);
		// With both at zero, the subtraction on enter leaves the size unchanged.
		height = 0;
		width = 0;
	}

	public virtual void OnMouseEnter()
	{
		this.GetComponent<GUITexture>().texture = glowTexture;
		Rect inset = this.GetComponent<GUITexture>().pixelInset;
		inset.height = inset.height - height;
		this.GetComponent<GUITexture>().pixelInset = inset;
		inset = this.GetComponent<GUITexture>().pixelInset;
		inset.width = inset.width - width;
		this.GetComponent<GUITexture>().pixelInset = inset;
	}

	public virtual void OnMouseExit()
	{
		this.GetComponent<GUITexture>().texture = normalTexture;
		Rect inset = this.GetComponent<GUITexture>().pixelInset;
		inset.height = ActualHeight;
		this.GetComponent<GUITexture>().pixelInset = inset;
		inset = this.GetComponent<GUITexture>().pixelInset;
		inset.width = ActualWidth;
		this.GetComponent<GUITexture>().pixelInset = inset;
	}
}
