/*
 * Shows the chosen body and tyre textures on a vehicle and on its reflection copy. Other code sets
 * the 1-based targetTexture and targetTyre, and Update applies them once when they differ from the
 * current values.
 */
using System;
using UnityEngine;

[Serializable]
public class VehicleTextureLinks : MonoBehaviour
{
	public Transform reflection;

	public Transform reflectionWheels;

	public Transform wheels;

	public Texture[] textures;

	public Texture[] tyres;

	public int targetTexture;

	public int currentTexture;

	public int targetTyre;

	public int currentTyre;

	public void Awake()
	{
		// The current values default to 0, so these targets of 1 make the first Update apply
		// textures[0] and tyres[0].
		this.targetTexture = 1;
		this.targetTyre = 1;
	}

	public void Update()
	{
		if (this.currentTexture != this.targetTexture)
		{
			this.currentTexture = this.targetTexture;
			base.GetComponent<Renderer>().material.mainTexture = this.textures[this.currentTexture - 1];
			this.reflection.GetComponent<Renderer>().material.mainTexture = this.textures[this.currentTexture - 1];
		}
		if (this.currentTyre != this.targetTyre)
		{
			this.currentTyre = this.targetTyre;
			// reflectionWheels is indexed with the same i as wheels, so it needs at least as many
			// children as wheels.
			for (int i = 0; i < this.wheels.childCount; i++)
			{
				this.wheels.GetChild(i).GetComponent<Renderer>().material.mainTexture = this.tyres[this.currentTyre - 1];
				this.reflectionWheels.GetChild(i).GetComponent<Renderer>().material.mainTexture = this.tyres[this.currentTyre - 1];
			}
		}
	}
}
