/*
 * A click sets ThemeSelection.navigate to 3. The normalTexture field is unused.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ThemeDisplayShop : MonoBehaviour {
	
	private Texture2D normalTexture;
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	}
			
	public virtual void OnMouseUpAsButton () {
		ThemeSelection.navigate = 3;
	}
	
	public virtual void Main () {
	}
}
