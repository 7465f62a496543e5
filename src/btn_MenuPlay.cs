/*
 * A click sets MainMenu.navigate to 1 for the menu.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_MenuPlay : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		MainMenu.navigate = 1;
	}
	
	public virtual void Main () {
	}
}
