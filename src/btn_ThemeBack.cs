/*
 * A click sets ThemeSelection.navigate to 1 for the theme screen.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ThemeBack : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		ThemeSelection.navigate = 1;
	}
	
	public virtual void Main () {
	}
}
