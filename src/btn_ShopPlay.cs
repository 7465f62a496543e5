/*
 * A click sets Shop.navigate to 2 for the shop.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_ShopPlay : MonoBehaviour {
	
	public virtual void Start () {
		
	}
			
	public virtual void OnMouseUpAsButton () {
		Shop.navigate = 2;
	}
	
	public virtual void Main () {
	}
}
