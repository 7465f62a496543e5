using System;
using UnityEngine;

[System.Serializable]
public class ZoomingGUINew : MonoBehaviour {
	
	
	private Texture2D normalTexture;
	public int flag;
	public int serial;
	public AudioClip carEffect;
	
	private float ConstantPercentage = 5.5f;
	
	private float height;
	private float width;
	private float ActualHeight;
	private float ActualWidth;
	
	private float ActualX;
	private float ActualY;
	
	public virtual void Awake () {
	}

	public virtual void Start () {
		
		//assign texture
		if(serial <= Language.buttonsCount && Language.finalButtonTextures[serial] != null)
		{
			GetComponent<GUITexture>().texture = Language.finalButtonTextures[serial];
		}
		
		normalTexture = GetComponent<GUITexture>().texture as Texture2D;

		ActualHeight = GetComponent<GUITexture>().pixelInset.height;
		ActualWidth = GetComponent<GUITexture>().pixelInset.width;
		height = GetComponent<GUITexture>().pixelInset.height * ConstantPercentage/100;
		width = GetComponent<GUITexture>().pixelInset.width * ConstantPercentage/100;
		
		ActualX = GetComponent<GUITexture>().pixelInset.x;
		ActualY = GetComponent<GUITexture>().pixelInset.y;
		
		flag = 0;

	}
		
	public virtual void OnMouseEnter () {
		
	}
		
	public virtual void OnMouseExit () {
		if(flag == 0)
		{
			GetComponent<GUITexture>().texture = normalTexture;
			
							
			float myVariable1 = ActualHeight;
			
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.height = myVariable1;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable2 = ActualWidth;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.width = myVariable2;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable3 = ActualX;
			
			inset = GetComponent<GUITexture>().pixelInset;
			inset.x = myVariable3;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable4 = ActualY;
			
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = myVariable4;
			GetComponent<GUITexture>().pixelInset = inset;
		}
	}
	
	public virtual void OnMouseDown () {
		if(flag == 0)
		{
			float myVariable1 = GetComponent<GUITexture>().pixelInset.height - height;
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.height = myVariable1;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable2 = GetComponent<GUITexture>().pixelInset.width - width;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.width = myVariable2;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable3 = ActualX + (ActualWidth - GetComponent<GUITexture>().pixelInset.width)/2;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.x = myVariable3;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable4 = ActualY + (ActualHeight - GetComponent<GUITexture>().pixelInset.height)/2;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = myVariable4;
			GetComponent<GUITexture>().pixelInset = inset;
		}
	}
		
	public virtual void OnMouseUpAsButton () {
		if(flag == 0)
		{
			GetComponent<GUITexture>().texture = normalTexture;
			float myVariable1 = ActualHeight;
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.height = myVariable1;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable2 = ActualWidth;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.width = myVariable2;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable3 = ActualX;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.x = myVariable3;
			GetComponent<GUITexture>().pixelInset = inset;
			float myVariable4 = ActualY;
			inset = GetComponent<GUITexture>().pixelInset;
			inset.y = myVariable4;
			GetComponent<GUITexture>().pixelInset = inset;
		}
	}
	
	public virtual void Main () {
	}
}
