/*
 * Empty component whose only member is a Main method with no body.
 */
using UnityEngine;

public class Labels: MonoBehaviour {
	
	
	public void Main () {}
}
