using System;
using UnityEngine;

[System.Serializable]
public class btn_PauseGame : MonoBehaviour {
	
	
	public GUITexture alert;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;

	/// <summary>
	/// The pause dialog and its three buttons stay hidden until this button is clicked.
	/// </summary>
	public virtual void Start () {
		alert.enabled = false;
		btn1.enabled = false;
		btn2.enabled = false;
		btn3.enabled = false;
	}
	
	/// <summary>
	/// gameOver values other than 0 or 1 leave this button's visibility unchanged.
	/// </summary>
	public virtual void Update () {
		//if game is over then hide this button
		if(GamePlay.gameOver == 1)
		{
			GetComponent<GUITexture>().enabled = false;
		}
		//if game is not over then show this button
		if(GamePlay.gameOver == 0)
		{
			GetComponent<GUITexture>().enabled = true;
		}
	}
	
	public virtual void OnMouseUpAsButton () {
		// btn_ResumeGame clears this flag and hides its own four assigned textures.
		GamePlay.isPaused = 1;
		alert.enabled = true;
		btn1.enabled = true;
		btn2.enabled = true;
		btn3.enabled = true;
	}
	
	public virtual void Main () {
	}
}
