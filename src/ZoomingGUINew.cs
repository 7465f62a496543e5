/*
 * Shrinks a GUITexture button by 5.5% and keeps it centred while it is pressed, then puts back its
 * captured size, position and texture when the pointer is released or leaves. Start must run
 * first, because it applies the language-specific texture and records the untouched inset that the
 * other handlers use. While flag is non-zero, the press, release and exit handlers leave the
 * button as it is. Each handler copies pixelInset into a local Rect, changes one field and assigns
 * it back, because Rect is a struct.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ZoomingGUINew : MonoBehaviour {
	
	
	/// <summary>
	/// Captured in Start after the language texture is applied, so the handlers that restore the
	/// button put back the localized image.
	/// </summary>
	private Texture2D normalTexture;
	public int flag;
	public int serial;
	public AudioClip carEffect;
	
	/// <summary>
	/// Shrink amount in percent. For a 200x100 inset this gives width 11 and height 5.5.
	/// </summary>
	private float ConstantPercentage = 5.5f;
	
	/// <summary>
	/// Pixels to remove on a press, computed once from the starting inset.
	/// </summary>
	private float height;
	private float width;
	/// <summary>
	/// The inset as it was in Start. Exit and release restore these absolute values instead of
	/// adding the shrink back.
	/// </summary>
	private float ActualHeight;
	private float ActualWidth;
	
	private float ActualX;
	private float ActualY;
	
	public virtual void Awake () {
	}

	public virtual void Start () {
		
		//assign texture
		if(serial <= Language.buttonsCount && Language.finalButtonTextures[serial] != null)
		{
			GetComponent<GUITexture>().texture = Language.finalButtonTextures[serial];
		}
		
		normalTexture = GetComponent<GUITexture>().texture as Texture2D;

		ActualHeight = GetComponent<GUITexture>().pixelInset.height;
		ActualWidth = GetComponent<GUITexture>().pixelInset.width;
		height = GetComponent<GUITexture>().pixelInset.height * ConstantPercentage/100;
		width = GetComponent<GUITexture>().pixelInset.width * ConstantPercentage/100;
		
		ActualX = GetComponent<GUITexture>().pixelInset.x;
		ActualY = GetComponent<GUITexture>().pixelInset.y;
		
		flag = 0;

	}
		
	public virtual void OnMouseEnter () {
		
	}
		
	public virtual void OnMouseExit () {
		if(flag == 0)
		{
			GetComponent<GUITexture>().texture = normalTexture;
			
							
			
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.height = ActualHeight;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.width = ActualWidth;
			GetComponent<GUITexture>().pixelInset = inset;
			
			inset = GetComponent<GUITexture>().pixelInset;
			inset.x = ActualX;
			GetComponent<GUITexture>().pixelInset = inset;
			
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = ActualY;
			GetComponent<GUITexture>().pixelInset = inset;
		}
	}
	
	/// <summary>
	/// Shrinks from the current inset, then centres it inside the original box. Example with a
	/// 200x100 inset: the size becomes 189x94.5, x becomes ActualX + 5.5 and y becomes ActualY +
	/// 2.75.
	/// </summary>
	public virtual void OnMouseDown () {
		if(flag == 0)
		{
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.height = GetComponent<GUITexture>().pixelInset.height - height;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.width = GetComponent<GUITexture>().pixelInset.width - width;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			// Reads the width just written, so the new x centres the reduced width inside
			// ActualWidth.
			inset.x = ActualX + (ActualWidth - GetComponent<GUITexture>().pixelInset.width)/2;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = ActualY + (ActualHeight - GetComponent<GUITexture>().pixelInset.height)/2;
			GetComponent<GUITexture>().pixelInset = inset;
		}
	}
		
	/// <summary>
	/// Same restore as OnMouseExit. A click both ends the press effect and resets the texture.
	/// </summary>
	public virtual void OnMouseUpAsButton () {
		if(flag == 0)
		{
			GetComponent<GUITexture>().texture = normalTexture;
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.height = ActualHeight;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.width = ActualWidth;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.x = ActualX;
			GetComponent<GUITexture>().pixelInset = inset;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = ActualY;
			GetComponent<GUITexture>().pixelInset = inset;
		}
	}
	
	public virtual void Main () {
	}
}
