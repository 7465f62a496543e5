/*
 * At Start, replaces the GUI texture with the Language.finalButtonTextures entry at serial, if
 * serial is at most Language.buttonsCount and that entry is not null. It then records the texture
 * that results.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable()]
public class StaticGUI : MonoBehaviour
{
	private Texture2D normalTexture;

	public int serial;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
        if (serial <= Language.buttonsCount && Language.finalButtonTextures[serial] != null)
        {
        	this.GetComponent<GUITexture>().texture = Language.finalButtonTextures[serial];
        }
		
		// Read after the swap, so it holds the replacement when one was applied and the original
		// otherwise.
		normalTexture = this.GetComponent<GUITexture>().texture as Texture2D;
	}
}
