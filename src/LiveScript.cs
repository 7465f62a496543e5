/*
 * Keeps a single instance of this object alive across scene loads. The first Awake marks it
 * persistent, and any later copy destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class LiveScript : MonoBehaviour
{
	[NonSerialized]
	public static bool isCreated;

	public void Awake()
	{
		if (LiveScript.isCreated)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			LiveScript.isCreated = true;
		}
	}

	public void Update()
	{
	}
}
