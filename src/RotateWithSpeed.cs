/*
 * Spins every child of this object each frame while GamePlay is unpaused, scaled by
 * GamePlay.currSpeed.
 */
using UnityEngine;

[System.Serializable]
public class RotateWithSpeed : MonoBehaviour {
	public float speed;
	
	void Start () {
 
	}
	
	void Update () {
		if (GamePlay.isPaused==0){
		// The x angle is per frame, so a currSpeed of 2 turns each child 100 degrees each frame.
		for (int i=0; i<transform.childCount;i++)
			transform.GetChild(i).Rotate (GamePlay.currSpeed*50,transform.rotation.y,0);
		}
	}


}
