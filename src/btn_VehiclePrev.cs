/*
 * Steps the shared displayed-vehicle index back by one on click, never below 1.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_VehiclePrev : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnMouseUpAsButton()
	{
		if (VehicleDisplayRotation.targetDisplayedCar > 1)
		{
			VehicleDisplayRotation.targetDisplayedCar -= 1;
		}
	}
}
