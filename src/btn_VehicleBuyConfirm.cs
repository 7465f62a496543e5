/*
 * On a completed click, sets the shared VehicleDisplayRotation.buyVehicleFlag to 3; Awake caches
 * the starting GUITexture texture.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_VehicleBuyConfirm : MonoBehaviour
{
	private Texture2D normalTexture;

	public void Awake()
	{
		this.normalTexture = (Texture2D)base.GetComponent<GUITexture>().texture;
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnMouseUpAsButton()
	{
		VehicleDisplayRotation.buyVehicleFlag = 3;
	}
}
