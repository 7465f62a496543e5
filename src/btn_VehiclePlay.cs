/*
 * Starts a round: stores theme 1 and loads a scene named GamePlay_1 to GamePlay_4, chosen at
 * random.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_VehiclePlay : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnMouseUpAsButton()
	{
		VehicleDisplayRotation.cashBoughtFlag = -1;
		PlayerPrefs.SetInt("selectedTheme", 1);
		// The integer Random.Range excludes its upper bound, so the suffix is 1, 2, 3 or 4.
		Application.LoadLevel("GamePlay_" + UnityEngine.Random.Range(1, 5));
	}
}
