/*
 * A click sets VehicleDisplayRotation.navigate to 1 for the vehicle screen.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_VS_Back : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		VehicleDisplayRotation.navigate = 1;
	}
	
	public virtual void Main () {
	}
}
