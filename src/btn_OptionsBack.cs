/*
 * A click sets Options.navigate to 1 for the options screen.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_OptionsBack : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		Options.navigate = 1;
	}
	
	public virtual void Main () {
	}
}
