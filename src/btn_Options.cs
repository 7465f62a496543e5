/*
 * Toggles a saved option between on and off. It shows a localized normal or lock texture for the
 * current state and uses the same press-shrink and release-restore inset handling as the zooming
 * button. The state is stored in PlayerPrefs under "option" plus btnNumber. Start has to read this
 * key before any clicks, because it chooses which texture is shown first.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_Options : MonoBehaviour {
	
	/// <summary>
	/// Both textures are public but are always replaced in Start with Language.finalButtonTextures
	/// at serial1 and serial2.
	/// </summary>
	public Texture2D normalTexture;
	public Texture2D lockNormalTexture;
	private Texture2D targetNormalTexture;
	private Texture2D targetGlowTexture;
	/// <summary>
	/// Saved state read in Start: 1 shows normalTexture, and any other value, including 0 for a
	/// missing key, shows lockNormalTexture.
	/// </summary>
	private int status;
	public int btnNumber;
	public int serial1;
	public int serial2;
	
	/// <summary>
	/// Same 5.5% shrink as the zooming button. A 200x100 inset loses 11 by 5.5 on a press.
	/// </summary>
	private float ConstantPercentage = 5.5f;
	
	private float height;
	private float width;
	private float ActualHeight;
	private float ActualWidth;
	
	private float ActualX;
	private float ActualY;

	public virtual void Start () {

		//assign locked unlocked textures as per language
		normalTexture = Language.finalButtonTextures[serial1];
		lockNormalTexture = Language.finalButtonTextures[serial2];
		
		ActualHeight = GetComponent<GUITexture>().pixelInset.height;
		ActualWidth = GetComponent<GUITexture>().pixelInset.width;
		height = GetComponent<GUITexture>().pixelInset.height * ConstantPercentage/100;
		width = GetComponent<GUITexture>().pixelInset.width * ConstantPercentage/100;
		
		ActualX = GetComponent<GUITexture>().pixelInset.x;
		ActualY = GetComponent<GUITexture>().pixelInset.y;
		
		//assign status to the buttons	
		status = PlayerPrefs.GetInt("option" + string.Format("{0:F0}", btnNumber));
		if(status == 1)//unlocked
		{
			targetNormalTexture = normalTexture;
		}
		else//locked
		{
			targetNormalTexture = lockNormalTexture;
		}
		
		GetComponent<GUITexture>().texture = targetNormalTexture;
						
	}
	
	public virtual void Update () {
	}
	
	/// <summary>
	/// The shrink is taken from the current inset and then centred within the size captured in
	/// Start. There is no flag gate here, unlike the zooming button.
	/// </summary>
	public virtual void OnMouseDown () {
		
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.height = GetComponent<GUITexture>().pixelInset.height - height;
		GetComponent<GUITexture>().pixelInset = inset;
		inset = GetComponent<GUITexture>().pixelInset;
		inset.width = GetComponent<GUITexture>().pixelInset.width - width;
		GetComponent<GUITexture>().pixelInset = inset;
		inset = GetComponent<GUITexture>().pixelInset;
		inset.x = ActualX + (ActualWidth - GetComponent<GUITexture>().pixelInset.width)/2;
		GetComponent<GUITexture>().pixelInset = inset;
		inset = GetComponent<GUITexture>().pixelInset;
		inset.y = ActualY + (ActualHeight - GetComponent<GUITexture>().pixelInset.height)/2;
		GetComponent<GUITexture>().pixelInset = inset;
				
	}
	
	public virtual void OnMouseEnter () {
	}
	
	/// <summary>
	/// Restores the texture for the current state and the absolute inset captured in Start.
	/// </summary>
	public virtual void OnMouseExit () {
		GetComponent<GUITexture>().texture = targetNormalTexture;
		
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
		
	/// <summary>
	/// 1 becomes 2, and 2 becomes 1. Any other stored value, such as 0 for an unset key, is left
	/// unchanged and the texture stays as it is.
	/// </summary>
	public virtual void OnMouseUpAsButton () {
		if(PlayerPrefs.GetInt("option" + string.Format("{0:F0}", btnNumber)) == 1)
		{
			PlayerPrefs.SetInt("option" + string.Format("{0:F0}", btnNumber), 2);//locked state
			targetNormalTexture = lockNormalTexture;
		}
		else if(PlayerPrefs.GetInt("option" + string.Format("{0:F0}", btnNumber)) == 2)
		{
			PlayerPrefs.SetInt("option" + string.Format("{0:F0}", btnNumber), 1);//unlocked state
			targetNormalTexture = normalTexture;
		}
		// Reloaded after every click on any option button, so the music flag always matches
		// "option3", whichever button was pressed.
		MusicPlayingScipt.isMusicOn = PlayerPrefs.GetInt("option3");
		GetComponent<GUITexture>().texture = targetNormalTexture;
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
	
	public virtual void Main () {
	}
}
