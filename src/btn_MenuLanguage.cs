/*
 * Hides languagePage at start. A click shows it and sets both language indexes to -1.
 */
using System;
using UnityEngine;

[System.Serializable]
public class btn_MenuLanguage : MonoBehaviour {
	
	
	public Transform languagePage;

	public virtual void Start () {
		languagePage.gameObject.active = false;
						
	}
	
	public virtual void OnMouseUpAsButton () {
		Language.currentLanguage = -1;
		Language.targetLanguage = -1;
		languagePage.gameObject.active = true;
	}
	
		
	public virtual void Main () {
	}
}
