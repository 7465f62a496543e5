/*
 * On a completed click, sets the shared VehicleDisplayRotation.buyVehicleFlag to −1.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_VehicleUnlockAll : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnMouseUpAsButton()
	{
		VehicleDisplayRotation.buyVehicleFlag = -1;
	}
}
