/*
 * Sets the material's _Cutoff from the mouse's horizontal position across the screen.
 */
using System;
using UnityEngine;
[Serializable]
public class LifeBar : MonoBehaviour
{
    public virtual void  Update()
    {
        // InverseLerp maps 0..Screen.width to 0..1 with clamping: x 200 on an 800-pixel screen
        // gives 0.25.
        GetComponent<Renderer>().material.SetFloat("_Cutoff", Mathf.InverseLerp(0, Screen.width, Input.mousePosition.x));
    }
    public virtual void  Main()
    {
    }
}
