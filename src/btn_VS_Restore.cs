/*
 * Asks Billing to restore purchases. Only when the returned IDs include "unlockall" is
 * VehicleDisplayRotation.cashBoughtFlag set to 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_VS_Restore : MonoBehaviour {

	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		if (Array.IndexOf(Billing.Restore(), "unlockall") >= 0) VehicleDisplayRotation.cashBoughtFlag = 2;
	}
	
	public virtual void Main () {
	}
}
