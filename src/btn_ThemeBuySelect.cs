/*
 * Picks a theme by btnNumber. Unlocked themes load directly, and locked ones raise a purchase
 * request through ThemeSelection. Unlock state lives in PlayerPrefs under "themeStatus_" plus the
 * number, where 1 means unlocked. Pointer enter and exit swap between glow and normal textures for
 * the current lock state.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ThemeBuySelect : MonoBehaviour {
	
	public Texture2D normalTexture;
	public Texture2D glowTexture;
	public Texture2D lockNormalTexture;
	public Texture2D lockGlowTexture;
	private Texture2D targetNormalTexture;
	private Texture2D targetGlowTexture;
	private int status;
	public Transform hideBg;//to hide bg when going to the level
	public int btnNumber;
	
	public virtual void Start () {
		// Hidden at start and shown only just before an unlocked theme's level loads.
		hideBg.gameObject.active = false;
		
		status = PlayerPrefs.GetInt("themeStatus_" + string.Format("{0:F0}", btnNumber));
		if(status == 1)//unlocked
		{
			targetNormalTexture = normalTexture;
			targetGlowTexture = glowTexture;
		}
		else//locked
		{
			targetNormalTexture = lockNormalTexture;
			targetGlowTexture = lockGlowTexture;
		}
		
		GetComponent<GUITexture>().texture = targetNormalTexture;
						
	}
	
	/// <summary>
	/// Polls the saved status every frame while it is 0. When it turns to 1, for example after a
	/// purchase, the textures switch to unlocked once. After that, the lock-texture check no longer
	/// matches.
	/// </summary>
	public virtual void Update () {
		if(status == 0)
		{
			var tempint = PlayerPrefs.GetInt("themeStatus_" + string.Format("{0:F0}", btnNumber));
			if(tempint == 1)
				status = 1;
		}
		if(status == 1)
		{
			if(targetNormalTexture == lockNormalTexture)
			{
				targetNormalTexture = normalTexture;
				targetGlowTexture = glowTexture;
				GetComponent<GUITexture>().texture = targetNormalTexture;
			}
		}
	}
		
	public virtual void OnMouseUpAsButton () {
		// Example: btnNumber 2 that is unlocked saves "selectedTheme" = 2 and loads "GamePlay_2".
		// If it is locked, buyThemeFlag is set to 1 and currentPurchase is set to 2.
		if(PlayerPrefs.GetInt("themeStatus_" + string.Format("{0:F0}", btnNumber), 0) == 1)
		{
			hideBg.gameObject.active = true;
			PlayerPrefs.SetInt("selectedTheme", btnNumber);
			Application.LoadLevel("GamePlay_"+ string.Format("{0:F0}", btnNumber));
		}
		else{
			ThemeSelection.buyThemeFlag = 1;//confirm buy theme
			ThemeSelection.currentPurchase = btnNumber;
		}
	}
	
	public virtual void OnMouseEnter () {
		GetComponent<GUITexture>().texture = targetGlowTexture;
	}
	
	public virtual void OnMouseExit () {
		GetComponent<GUITexture>().texture = targetNormalTexture;
	}
	
	public virtual void Main () {
	}
}
