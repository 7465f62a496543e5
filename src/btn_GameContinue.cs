/*
 * Shows the button when GamePlay.isPaused is 1 and hides it when isPaused is 3. A click sets
 * isPaused to 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_GameContinue : MonoBehaviour {

	public virtual void Start () {
	}
	
	public virtual void Update () {
		if(GamePlay.isPaused == 3)
		{
			if(GetComponent<GUITexture>().enabled)
			{
				GetComponent<GUITexture>().enabled = false;
			}
		}
		if(GamePlay.isPaused == 1)
		{
			if(GetComponent<GUITexture>().enabled == false)
			{
				GetComponent<GUITexture>().enabled = true;
			}
		}
	}
	
	public virtual void OnMouseUpAsButton () {
		GamePlay.isPaused = 2;
	}
	
	public virtual void Main () {
	}
}
