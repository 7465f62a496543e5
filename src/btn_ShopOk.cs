/*
 * A click sets Shop.cashBoughtFlag to 1. The normalTexture field is never assigned here.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ShopOk : MonoBehaviour {
	
	private Texture2D normalTexture;
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	}
			
	public virtual void OnMouseUpAsButton () {
		Shop.cashBoughtFlag = 1;
	}
	
	public virtual void Main () {
	}
}
