/*
 * Each frame builds two player boxes and one enemy box with AKCollider from their Transform
 * positions and Renderer bounds, and logs which of the player boxes the enemy box reports a
 * collision with.
 */
using System;
using UnityEngine;
[Serializable]
public class DummyScript : MonoBehaviour
{
    public Transform player;
    public Transform enemy;
    public virtual void  Start()
    {
    }
    public virtual void  Update()
    {
        // The horizontal box scales x by 1.3 and z by 0.75, and the vertical box does the reverse;
        // for bounds (2,1,4) that gives (2.6,1,3) and (1.5,1,5.2).
        AKCollider player_collider_horizontal = new AKCollider(new Vector3(player.position.x, player.position.y, player.position.z), new Vector3(player.GetComponent<Renderer>().bounds.size.x * 1.3f, player.GetComponent<Renderer>().bounds.size.y * 1.0f, player.GetComponent<Renderer>().bounds.size.z * 0.75f));
        AKCollider player_collider_vertical = new AKCollider(new Vector3(player.position.x, player.position.y, player.position.z), new Vector3(player.GetComponent<Renderer>().bounds.size.x * 0.75f, player.GetComponent<Renderer>().bounds.size.y * 1.0f, player.GetComponent<Renderer>().bounds.size.z * 1.3f));
        // The enemy box uses the unscaled renderer bounds.
        AKCollider enemy_collider = new AKCollider(new Vector3(enemy.position.x, enemy.position.y, enemy.position.z), new Vector3(enemy.GetComponent<Renderer>().bounds.size.x, enemy.GetComponent<Renderer>().bounds.size.y, enemy.GetComponent<Renderer>().bounds.size.z));
        if (player_collider_horizontal.isCollidingWith(enemy_collider))
        {
            print("Horizontal...");
        }
        if (player_collider_vertical.isCollidingWith(enemy_collider))
        {
            print("Vertical...");
        }
    }
    public virtual void  Main()
    {
    }
}
