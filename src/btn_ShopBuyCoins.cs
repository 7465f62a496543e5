/*
 * Buys one of four coin packs chosen by btnNumber. It reports the result through
 * Shop.cashBoughtFlag.
 */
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
		// The flag is reset to -1 first. A btnNumber outside 1 to 4 makes no purchase and leaves
		// it at -1.
		Shop.cashBoughtFlag = -1;
		if(btnNumber == 1)
		{
			buy(1);
		}
		if(btnNumber == 2)
		{
			buy(2);
		}
		if(btnNumber == 3)
		{
			buy(3);
		}
		if(btnNumber == 4)
		{
			buy(4);
		}
		
	}
	
	/// <summary>
	/// For pack 2 the product ID is "coins2". On failure the flag is set to 0 and no cash is added.
	/// On success Shop.cashPack[2] is added to the saved "availableCash" and also stored in the
	/// flag.
	/// </summary>
	void buy (int pack) {
		if (!Billing.Purchase("coins" + pack)) { Shop.cashBoughtFlag = 0; return; }
		PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") + Shop.cashPack[pack]);
		Shop.cashBoughtFlag = Shop.cashPack[pack];
	}
	
	public virtual void Main () {
	}
}
