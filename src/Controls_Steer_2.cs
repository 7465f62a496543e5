/*
 * Steers through GamePlay.accelX from two on-screen GUITexture buttons: the left one writes
 * -steerX, the right one +steerX, and lifting or cancelling writes 0. Start caches the resting
 * textures and keeps the script only when PlayerPrefs option1 is 2 and option2 is 1, the same pair
 * that keeps Controls_Accel_2. Update runs through all touches each frame and swaps in the glow
 * texture on the pressed button. Frames with no touches start a coroutine that clears accelX after
 * 0.05 s unless changeToZero was set back to false by a new press.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Controls_Steer_2 : MonoBehaviour
{
    public GUITexture leftbutton;
    public GUITexture rightbutton;
    private Texture2D leftbuttonnormal;
    public Texture2D leftbuttonglow;
    private Texture2D rightbuttonnormal;
    public Texture2D rightbuttonglow;
    private bool notExecuted = true;
    /// <summary>
    /// The amount written to GamePlay.accelX while a button is held: -0.05 for left and +0.05 for
    /// right.
    /// </summary>
    private float steerX = 0.05F;
    private bool changeToZero;
    private bool allowToChangeY = true;
    public virtual void  Start()
    {
        // These textures are saved first so Update can restore them after a press.
        leftbuttonnormal = (Texture2D)leftbutton.texture;
        rightbuttonnormal = (Texture2D)rightbutton.texture;
        // Any other stored pair, including the 0 read for an unsaved key, destroys both buttons
        // and this script.
        if ((PlayerPrefs.GetInt("option1") != 2) || (PlayerPrefs.GetInt("option2") != 1))
        {
            Destroy(leftbutton);
            Destroy(rightbutton);
            Destroy(this);
        }
    }
    public virtual IEnumerator  waitBeforeChangingToZero()
    {
        yield return new WaitForSeconds(0.05F);
        // A Began or Moved touch during the wait sets this flag to false, so the steering input
        // stays.
        if (changeToZero)
        {
            GamePlay.accelX = 0;
        }
    }
    public virtual IEnumerator  allowToChangeYEnable()
    {
        yield return new WaitForSeconds(0.025F);
        allowToChangeY = true;
    }
    public virtual void  Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch t = Input.GetTouch(i);
                // The right button is checked only when the left one misses, and with several
                // touches the last one handled in the loop sets accelX.
                if (leftbutton.HitTest(t.position) && leftbutton.enabled)
                {
                    if (t.phase == TouchPhase.Began)
                    {
                        leftbutton.texture = leftbuttonglow;
                        changeToZero = false;
                        GamePlay.accelX = -steerX;
                    }
                    else
                    {
                        if (t.phase == TouchPhase.Canceled)
                        {
                            leftbutton.texture = leftbuttonnormal;
                            // Release and cancel clear accelX at once, without the delay used for
                            // touchless frames.
                            GamePlay.accelX = 0;
                        }
                        else
                        {
                            if (t.phase == TouchPhase.Ended)
                            {
                                leftbutton.texture = leftbuttonnormal;
                                GamePlay.accelX = 0;
                            }
                            else
                            {
                                // Moved sets the steering again, so a finger sliding onto the
                                // button also steers; a Stationary touch matches no branch and
                                // keeps the earlier value.
                                if (t.phase == TouchPhase.Moved)
                                {
                                    leftbutton.texture = leftbuttonglow;
                                    changeToZero = false;
                                    GamePlay.accelX = -steerX;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (rightbutton.HitTest(t.position) && rightbutton.enabled)
                    {
                        if (t.phase == TouchPhase.Began)
                        {
                            rightbutton.texture = rightbuttonglow;
                            changeToZero = false;
                            GamePlay.accelX = steerX;
                        }
                        else
                        {
                            if (t.phase == TouchPhase.Canceled)
                            {
                                rightbutton.texture = rightbuttonnormal;
                                GamePlay.accelX = 0;
                            }
                            else
                            {
                                if (t.phase == TouchPhase.Ended)
                                {
                                    rightbutton.texture = rightbuttonnormal;
                                    GamePlay.accelX = 0;
                                }
                                else
                                {
                                    if (t.phase == TouchPhase.Moved)
                                    {
                                        rightbutton.texture = rightbuttonglow;
                                        changeToZero = false;
                                        GamePlay.accelX = steerX;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Every touchless frame adds another delayed reset; any one of them zeroes accelX
            // after its wait unless a press has cleared the flag.
            changeToZero = true;
            StartCoroutine(waitBeforeChangingToZero());
            leftbutton.texture = leftbuttonnormal;
            rightbutton.texture = rightbuttonnormal;
        }
    }
    public virtual void  Main()
    {
    }
}
