/*
 * Gives a single left GUITexture button that sets GamePlay.inputVertical to -1 while touched and
 * to 0 on release. Start is a coroutine: it caches both resting textures, always destroys the
 * right button, and keeps the rest only when PlayerPrefs option1 and option2 both equal 2. When
 * kept, it waits 2.5 s and then sets the left button's colour to all zeros. Update never reads the
 * right button, and in touchless frames a coroutine zeroes the value after 0.05 s unless
 * changeToZero was cleared by a new press.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Controls_Accel_3 : MonoBehaviour
{
    public GUITexture leftbutton;
    public GUITexture rightbutton;
    private Texture2D leftbuttonnormal;
    public Texture2D leftbuttonglow;
    private Texture2D rightbuttonnormal;
    public Texture2D rightbuttonglow;
    private bool notExecuted = true;
    private bool changeToZero;
    private bool allowToChangeY = true;
    public virtual IEnumerator  Start()
    {
        leftbuttonnormal = (Texture2D)leftbutton.texture;
        rightbuttonnormal = (Texture2D)rightbutton.texture;
        // The right button is removed whatever the stored options are, since Update never uses it.
        Destroy(rightbutton);
        if ((PlayerPrefs.GetInt("option1") != 2) || (PlayerPrefs.GetInt("option2") != 2))
        {
            Destroy(leftbutton);
            Destroy(this);
        }
        else
        {
            // Only the kept case reaches this wait, so the button stays visible for its first 2.5
            // s.
            yield return new WaitForSeconds(2.5F);
            // Colour and alpha all become 0; Update checks only enabled and HitTest, so the hidden
            // button still takes touches.
            leftbutton.color = new Color(0, 0, 0, 0);
        }
    }
    public virtual IEnumerator  waitBeforeChangingToZero()
    {
        yield return new WaitForSeconds(0.05F);
        // A Began or Moved touch during the wait sets this flag to false and keeps the press.
        if (changeToZero)
        {
            GamePlay.inputVertical = 0;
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
                if (leftbutton.HitTest(t.position) && leftbutton.enabled)
                {
                    if (t.phase == TouchPhase.Began)
                    {
                        leftbutton.texture = leftbuttonglow;
                        changeToZero = false;
                        GamePlay.inputVertical = -1;
                    }
                    else
                    {
                        if (t.phase == TouchPhase.Canceled)
                        {
                            leftbutton.texture = leftbuttonnormal;
                            GamePlay.inputVertical = 0;
                        }
                        else
                        {
                            if (t.phase == TouchPhase.Ended)
                            {
                                leftbutton.texture = leftbuttonnormal;
                                GamePlay.inputVertical = 0;
                            }
                            else
                            {
                                // Moved repeats the press so a finger sliding onto the button
                                // counts; Stationary touches change nothing.
                                if (t.phase == TouchPhase.Moved)
                                {
                                    leftbutton.texture = leftbuttonglow;
                                    changeToZero = false;
                                    GamePlay.inputVertical = -1;
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // This runs on every frame without touches, so several delayed resets may be pending;
            // each checks the flag when its wait ends.
            changeToZero = true;
            StartCoroutine(waitBeforeChangingToZero());
            leftbutton.texture = leftbuttonnormal;
        }
    }
    public virtual void  Main()
    {
    }
}
