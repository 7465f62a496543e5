/*
 * A click sets VehicleDisplayRotation.buyVehicleFlag to 4. The normalTexture field is unused.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_VehicleBuyCancel : MonoBehaviour {
	
	private Texture2D normalTexture;
	
	public virtual void Awake () {
	}
	
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	}
			
	public virtual void OnMouseUpAsButton () {
		VehicleDisplayRotation.buyVehicleFlag = 4;
	}
	
	public virtual void Main () {
	}
}
