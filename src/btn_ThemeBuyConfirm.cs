/*
 * Awake captures the starting texture. A click puts that texture back and sets
 * ThemeSelection.buyThemeFlag to 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ThemeBuyConfirm : MonoBehaviour {
	
	private Texture2D normalTexture;
	
	public virtual void Awake () {
		normalTexture = GetComponent<GUITexture>().texture as Texture2D;
	}
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	}
			
	public virtual void OnMouseUpAsButton () {
		GetComponent<GUITexture>().texture = normalTexture;
		ThemeSelection.buyThemeFlag = 2;
	}
	
	public virtual void Main () {
	}
}
