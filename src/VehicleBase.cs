/*
 * Lets the player spin this object about its Y axis by dragging. Horizontal drag sets a speed
 * clamped to ±5, and vertical drag shifts SmoothFollowCopy.zCor. After release, Update keeps the
 * object turning and moves the speed toward zero by 0.01 each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class VehicleBase : MonoBehaviour
{
	public float speed;
	private Vector3 prevPoint;
	
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (speed > 0)
		{
			speed = Mathf.Max(speed - 0.01f, 0);
		}
		if (speed < 0)
		{
			speed = Mathf.Min(speed + 0.01f, 0);
		}
		transform.Rotate(0, speed * Time.deltaTime * 100 / 1.66f, 0);
	}

	public virtual void OnMouseDown()
	{
		Vector3 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		prevPoint = point;
	}
	
	public virtual void OnMouseDrag()
	{
		Vector3 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		// A 25 px leftward drag gives speed 5, the clamp limit.
		speed = (prevPoint.x - point.x) / 5;
		if (speed > 5)
		{
			speed = 5;
		}
		if (speed < -5)
		{
			speed = -5;
		}
		transform.Rotate(0, speed, 0);
		SmoothFollowCopy.zCor -= (prevPoint.y - point.y) / 20;
		prevPoint = point;
	}
}
