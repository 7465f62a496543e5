using UnityEngine;


[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class SmoothFollowCopy : MonoBehaviour {


public Transform target;
public int distance = 13;
public float heightDamping = 2.0f;
public float rotationDamping = 3.0f;
public static float zCor = 10f;

public void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Adjust Camera Height
		if(zCor<0.5f) zCor=0.5f;
		// Clamping keeps the square root's argument positive. With distance 13, zCor tops out at
		// 12.74, which gives y of about 2.59.
		if(zCor>distance*0.98f) zCor=distance*0.98f;
	
		float newCameraY = Mathf.Sqrt( distance*distance - zCor*zCor );

		transform.position = Vector3.Lerp( transform.position, new Vector3(transform.position.x,newCameraY,-zCor), GamePlay.deltaTimeBackUp );
		
		// Always look at the target
		transform.LookAt (target);
}

public void Main () {}
}
