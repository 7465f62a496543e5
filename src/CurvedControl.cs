/*
 * Moves a shader offset from (1,-1) toward (50,-50) over the first 10 seconds and pushes it into
 * every material in Mats as _QOffset.
 */
using System;
using UnityEngine;
[Serializable]
public class CurvedControl : MonoBehaviour
{
    private Vector2 Offset;
    public Material[] Mats;
    public virtual void  Start()
    {
    }
    public virtual void  Update()
    {
        // Lerp clamps its third argument to 0..1, so at 5 s x is 1 + 49 × 0.5 = 25.5, and from 10
        // s on it stays at 50.
        Offset.x = Mathf.Lerp(1, 50, Time.time / 10);
        Offset.y = Mathf.Lerp(-1, -50, Time.time / 10);
    }
    public virtual void  OnGUI()
    {
        for (int loopVariable = 0; loopVariable < Mats.Length; ++loopVariable)
        {
            Mats[loopVariable].SetVector("_QOffset", Offset);
        }
    }
    public virtual void  Main()
    {
    }
}
