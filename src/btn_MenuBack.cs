/*
 * Closes the language page and sets both Language.currentLanguage and Language.targetLanguage back
 * to the value saved under "mylanguage".
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_MenuBack : MonoBehaviour {
	
	public Transform languagePage;
	
	public virtual void Start () {
		
	}
	
	public virtual void OnMouseUpAsButton () {
		// PlayerPrefs.GetInt returns 0 when "mylanguage" was never saved.
		Language.currentLanguage = PlayerPrefs.GetInt("mylanguage");
		Language.targetLanguage = PlayerPrefs.GetInt("mylanguage");
		languagePage.gameObject.active = false;
	}
	
	public virtual void Main () {
	}
}
