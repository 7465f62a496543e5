/*
 * A click loads the scene named "VehicleSelection".
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_GameGarage : MonoBehaviour {

	public virtual void Start () {
	
	}
	
	public virtual void OnMouseUpAsButton () {
		Application.LoadLevel("VehicleSelection");
	}
	
	public virtual void Main () {
	}
}
