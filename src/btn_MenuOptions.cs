/*
 * A click sets MainMenu.navigate to 2 for the main menu to act on.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_MenuOptions : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		MainMenu.navigate = 2;
	}
	
	public virtual void Main () {
	}
}
