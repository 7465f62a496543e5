/*
 * A click sets Shop.navigate to 1 for the shop.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ShopBack : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		Shop.navigate = 1;
	}
	
	public virtual void Main () {
	}
}
