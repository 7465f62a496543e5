using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using BooJs = UnityScript.Lang;
using UnityScript.Lang;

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
		
		normalTexture = this.GetComponent<GUITexture>().texture as Texture2D;
	}
}
