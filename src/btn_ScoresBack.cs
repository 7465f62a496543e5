/*
 * A click loads the scene named "Menu" by name.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ScoresBack : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		Application.LoadLevel("Menu");
	}
	
	public virtual void Main () {
	}
}
