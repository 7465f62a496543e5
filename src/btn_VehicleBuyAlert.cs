/*
 * Swaps this alert to fbTexture while car 2 is displayed and puts the saved texture back for other
 * cars. A click on car 2 requests a Facebook login, and a click on any other car sets
 * buyVehicleFlag to 1.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_VehicleBuyAlert : MonoBehaviour {
	
	public Texture2D fbTexture;
	private Texture2D normalTexture;
		
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		// The fbTexture check means the saved texture is captured only on the switch to car 2, so
		// it is never overwritten with fbTexture.
		if(VehicleDisplayRotation.currentlyDisplayedCar == 2 && GetComponent<GUITexture>().texture != fbTexture)
		{
			normalTexture = GetComponent<GUITexture>().texture as Texture2D;
			GetComponent<GUITexture>().texture = fbTexture;
		}
		else if(VehicleDisplayRotation.currentlyDisplayedCar != 2 && normalTexture != null)
			GetComponent<GUITexture>().texture = normalTexture;
	}
	
	public virtual void OnMouseUpAsButton () {
		if(VehicleDisplayRotation.currentlyDisplayedCar == 2)
		{
			FacebookInterface.loginRequest = true;
		}
		else
		{
			VehicleDisplayRotation.buyVehicleFlag = 1;
		}
	}
	
	public virtual void Main () {
	}
}
