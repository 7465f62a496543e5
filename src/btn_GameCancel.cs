/*
 * Centres this button horizontally every frame while GamePlay.isPaused is 3. A click sets isPaused
 * to -1.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_GameCancel : MonoBehaviour {

	public virtual void Start () {
	
	}
		
	public virtual void Update () {
		if(GamePlay.isPaused == 3)
		{
			// For an 800-pixel screen and a width of 200, x becomes 400 - 100 = 300. Y, width and
			// height are kept.
			GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/2f - GetComponent<GUITexture>().pixelInset.width/2,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);
		}
	}
	
	public virtual void OnMouseUpAsButton () {
		GamePlay.isPaused = -1;
	}
	
	public virtual void Main () {
	}
}
