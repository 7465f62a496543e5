/*
 * A language-choice button. It shows its border while the stored "mylanguage" preference equals
 * its number and shrinks about its centre while pressed. On a completed click it restores its size
 * and writes its number to Language.targetLanguage. Start records the original inset and a 5.5
 * percent shrink step, and both the exit and the release handlers reset the inset to those
 * recorded values.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable()]
public class LanguageSetter : MonoBehaviour
{
	private Texture2D normalTexture;

	public int btnNumber;

	public GUITexture border;

	/// <summary>
	/// Percent of the original height and width that a press removes.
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
	}

	public virtual void Start()
	{
		ActualHeight = this.GetComponent<GUITexture>().pixelInset.height;
		ActualWidth = this.GetComponent<GUITexture>().pixelInset.width;
		// For example, a 200 by 80 inset gives width = 11 and height = 4.4.
		height = (this.GetComponent<GUITexture>().pixelInset.height * ConstantPercentage) / 100;
		width = (this.GetComponent<GUITexture>().pixelInset.width * ConstantPercentage) / 100;
		ActualX = this.GetComponent<GUITexture>().pixelInset.x;
		ActualY = this.GetComponent<GUITexture>().pixelInset.y;
	}

	public virtual void OnMouseEnter()
	{
	}

	public virtual void Update()
	{
		// This is polled every frame, so the border follows changes to the preference made
		// anywhere. PlayerPrefs.GetInt returns 0 for a missing key, so button 0 shows its border
		// when nothing is stored. The two checks exclude each other and act only when the border
		// state disagrees.
		if (!(border.enabled) && PlayerPrefs.GetInt("mylanguage") == btnNumber)
		{
			border.enabled = true;
		}
		if (border.enabled && PlayerPrefs.GetInt("mylanguage") != btnNumber)
		{
			border.enabled = false;
		}
	}

	public virtual void OnMouseExit()
	{
		// Restores the recorded inset, which undoes a press when the pointer leaves before
		// release.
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

	public virtual void OnMouseDown()
	{
		Rect inset = this.GetComponent<GUITexture>().pixelInset;
		// Shrinks from the current inset, and the exit or release handlers restore it. x and y are
		// recentred from the recorded origin, so a 200-wide inset at x 100 becomes 189 wide at x
		// 105.5.
		inset.height = inset.height - height;
		this.GetComponent<GUITexture>().pixelInset = inset;
		inset = this.GetComponent<GUITexture>().pixelInset;
		inset.width = inset.width - width;
		this.GetComponent<GUITexture>().pixelInset = inset;
		inset = this.GetComponent<GUITexture>().pixelInset;
		inset.x = ActualX + ((ActualWidth - inset.width) / 2);
		this.GetComponent<GUITexture>().pixelInset = inset;
		inset = this.GetComponent<GUITexture>().pixelInset;
		inset.y = ActualY + ((ActualHeight - inset.height) / 2);
		this.GetComponent<GUITexture>().pixelInset = inset;
	}

	public virtual void OnMouseUpAsButton()
	{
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
		// Runs only when the press and the release both happen over this element, after the size
		// reset.
		Language.targetLanguage = btnNumber;
	}
}
