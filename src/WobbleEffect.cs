/*
 * Start begins an iTween scale tween whose completion callback starts the opposite tween, so
 * scaleOut and scaleIn alternate without end, each lasting dur seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class WobbleEffect : MonoBehaviour {
	public float dur;
	public float wobbleAmount;
	public virtual void  Main (){}
	
	public virtual void  Awake (){
		// Awake runs after serialized values load, so these defaults replace any inspector
		// settings.
		dur = 0.5f;
		wobbleAmount = 0.01f;
	}
	
	public virtual void  Start (){
		scaleOut();
	}
	
	public virtual void  scaleIn (){
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(wobbleAmount,-wobbleAmount,wobbleAmount), "time", dur, "easetype", iTween.EaseType.easeInOutSine,
		"oncomplete", "scaleOut", "oncompletetarget", gameObject));
	}
	
	public virtual void  scaleOut (){
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(-wobbleAmount,wobbleAmount,-wobbleAmount), "time", dur, "easetype", iTween.EaseType.easeInOutSine,
		"oncomplete", "scaleIn", "oncompletetarget", gameObject));
	}
	
}
