/*
 * Axis-aligned box tests where position is the box centre and boundSize holds the full edge
 * lengths; two boxes overlap when, on each axis, the gap between their centres is at most half
 * their summed sizes.
 */
using UnityEngine;
using System;

[Serializable]
public struct AKCollider
{
	public Vector3 position;
	public Vector3 boundSize;
	
	public AKCollider(Vector3 p, Vector3 b)
	{
		this.position = p;
		this.boundSize = b;
	}
	public bool isCollidingWith( AKCollider other )
	{
		Vector3 vec;//distance between them
		vec = new Vector3((this.position.x - other.position.x), (this.position.y - other.position.y), (this.position.z - other.position.z));
		vec = new Vector3((vec.x >= 0) ? vec.x : (-vec.x), (vec.y >= 0) ? vec.y : (-vec.y), (vec.z >= 0) ? vec.z : (-vec.z));
		// Example: x sizes 2 and 4 give a limit of 3, so centres exactly 3 apart still count as
		// colliding.
		Vector3 dist = new Vector3((this.boundSize.x + other.boundSize.x) / 2, (this.boundSize.y + other.boundSize.y) / 2, (this.boundSize.z + other.boundSize.z) / 2);
		return ((vec.x <= dist.x) && (vec.y <= dist.y) && (vec.z <= dist.z));	
	}
	public bool containsPoint( Vector3 point )
	{
		// Bounds are inclusive, so a point lying on a face counts as contained.
		return (point.x >= this.position.x-this.boundSize.x/2) && 
			(point.x <= this.position.x+this.boundSize.x/2) && 
			(point.y >= this.position.y-this.boundSize.y/2) && 
			(point.y <= this.position.y+this.boundSize.y/2) && 
			(point.z >= this.position.z-this.boundSize.z/2) && 
			(point.z <= this.position.z+this.boundSize.z/2);
	}
}
