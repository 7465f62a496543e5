/*
 * Advances the shared displayed-vehicle index by one on click, stopping at totalVehicles.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_VehicleNext : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnMouseUpAsButton()
	{
		if (VehicleDisplayRotation.targetDisplayedCar < VehicleDisplayRotation.totalVehicles)
		{
			VehicleDisplayRotation.targetDisplayedCar += 1;
		}
	}
}
