/*
 * Applies a body texture and a tyre texture to a vehicle when their target indexes change, and
 * spins the wheel children each frame while the game is not paused.
 */
using System;
using UnityEngine;

[Serializable]
public class Links : MonoBehaviour
{
	public Transform actualBody;

	public Transform shadow;

	public Transform rightIndicator;

	public Transform leftIndicator;

	public Transform taleLights;

	public Transform wheels;

	public Texture[] textures;

	public Texture[] tyres;

	/// <summary>
	/// The texture and tyre indexes are 1-based: a target of 2 selects textures[1]. A target of 0
	/// matches the default current value, so nothing is applied.
	/// </summary>
	public int targetTexture;

	public int currentTexture;

	public int targetTyre;

	public int currentTyre;

	public int vehiclenumber;

	public void Start()
	{
	}

	public void Update()
	{
		if (this.currentTexture != this.targetTexture)
		{
			this.currentTexture = this.targetTexture;
			this.actualBody.GetComponent<Renderer>().material.mainTexture = this.textures[this.currentTexture - 1];
		}
		if (this.currentTyre != this.targetTyre)
		{
			this.currentTyre = this.targetTyre;
			for (int i = 0; i < this.wheels.childCount; i++)
			{
				this.wheels.GetChild(i).GetComponent<Renderer>().material.mainTexture = this.tyres[this.currentTyre - 1];
			}
		}
		if (GamePlay.isPaused == 0)
		{
			for (int i = 0; i < this.wheels.childCount; i++)
			{
				// Wheel spin per frame is proportional to GamePlay.currSpeed (×50 degrees about
				// local x), not scaled by frame time.
				this.wheels.GetChild(i).Rotate(GamePlay.currSpeed * 50f, 0f, 0f);
			}
		}
	}
}
