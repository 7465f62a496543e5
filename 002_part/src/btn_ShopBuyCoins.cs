using System;
using UnityEngine;

[System.Serializable]
public class btn_ShopBuyCoins : MonoBehaviour {
	
	public int btnNumber;
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	}
			
	public virtual void OnMouseUpAsButton () {
		Shop.cashBoughtFlag = -1;
		if(btnNumber == 1)
		{
		}
		if(btnNumber == 2)
		{
		}
		if(btnNumber == 3)
		{
		}
		if(btnNumber == 4)
		{
		}
		
	}
	
	public virtual void Main () {
	}
}
