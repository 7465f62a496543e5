/*
 * A click on this highscore button changes nothing, because its handler is empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_MenuHighscore : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
	}
	
	public virtual void Main () {
	}
}
