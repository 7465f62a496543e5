/*
 * Loads a random gameplay scene when clicked or when the "Jump" button is released.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_StartGame_111 : MonoBehaviour {

	public Texture2D glowTexture;

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		if (Input.GetButtonUp("Jump"))
		{
			// The integer Random.Range excludes its maximum, so this picks GamePlay_1 to
			// GamePlay_4.
			Application.LoadLevel("GamePlay_"+UnityEngine.Random.Range(1,5));
		}
	}
	
	public virtual void OnMouseUpAsButton () {
		Application.LoadLevel("GamePlay_"+UnityEngine.Random.Range(1,5));
	}
	
	public virtual void Main () {
	}
}
