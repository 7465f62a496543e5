/*
 * Hides this button when GamePlay.isPaused is 1, and a click sets isPaused to 4. In state 3 the
 * code only assigns enabled = false when it is already false.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_GameBuy : MonoBehaviour {

	public virtual void Start () {
	}
	
	public virtual void Update () {
		if(GamePlay.isPaused == 3)
		{
			if(GetComponent<GUITexture>().enabled == false)
			{
				GetComponent<GUITexture>().enabled = false;
			}
		}
		if(GamePlay.isPaused == 1)
		{
			if(GetComponent<GUITexture>().enabled)
			{
				GetComponent<GUITexture>().enabled = false;
			}
		}
	}
	
	public virtual void OnMouseUpAsButton () {
		GamePlay.isPaused = 4;
	}
	
	public virtual void Main () {
	}
}
