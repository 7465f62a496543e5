/*
 * Unpauses the game by setting GamePlay.isPaused to 0. It also hides the alert and the three
 * buttons that the pause button enabled.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ResumeGame : MonoBehaviour {
	
	
	public GUITexture alert;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;

	public virtual void Start () {
		
	}
	
	public virtual void Update () {
	}
	
	public virtual void OnMouseUpAsButton () {
		GamePlay.isPaused = 0;
		alert.enabled = false;
		btn1.enabled = false;
		btn2.enabled = false;
		btn3.enabled = false;
	}
	
	public virtual void Main () {
	}
}
