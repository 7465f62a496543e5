/*
 * Shows one of up to eight textures on a GUI texture, chosen by the shared static currentAlert.
 * Start copies each texture from Language.finalButtonTextures at the index held in the matching
 * serial field, then shows the first. Update polls currentAlert every frame and assigns the
 * matching texture only when it differs from the one shown. Awake resets currentAlert to 1.
 * Because the field is static, any code can change which image every instance displays.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable()]
public class StaticAlertGUI : MonoBehaviour
{
	private Texture2D normalTexture1;

	private Texture2D normalTexture2;

	private Texture2D normalTexture3;

	private Texture2D normalTexture4;

	private Texture2D normalTexture5;

	private Texture2D normalTexture6;

	private Texture2D normalTexture7;

	private Texture2D normalTexture8;

	public int serial1;

	public int serial2;

	public int serial3;

	public int serial4;

	public int serial5;

	public int serial6;

	public int serial7;

	public int serial8;

	/// <summary>
	/// Static and non-serialized, so one value is shared by all instances and set from code rather
	/// than the Inspector. Values outside 1 to 8 leave the shown texture unchanged.
	/// </summary>
	[System.NonSerialized]
	public static int currentAlert;

	public virtual void Awake()
	{
		currentAlert = 1;
	}

	public virtual void Start()
	{

        // A slot is filled only if its serial is at most Language.buttonsCount and the entry there
        // is not null; otherwise the slot stays null. For example, serial3 = 4 with buttonsCount
        // 10 copies entry 4 into normalTexture3.
        if (serial1 <= Language.buttonsCount && Language.finalButtonTextures[serial1] != null)
        {
            normalTexture1 = Language.finalButtonTextures[serial1];
        }
        if (serial2 <= Language.buttonsCount &&  Language.finalButtonTextures[serial2] != null)
        {
            normalTexture2 = Language.finalButtonTextures[serial2];
        }
        if (serial3 <= Language.buttonsCount &&  Language.finalButtonTextures[serial3] != null)
        {
            normalTexture3 = Language.finalButtonTextures[serial3];
        }
        if (serial4 <= Language.buttonsCount &&  Language.finalButtonTextures[serial4] != null)
        {
            normalTexture4 = Language.finalButtonTextures[serial4];
        }
        if (serial5 <= Language.buttonsCount &&  Language.finalButtonTextures[serial5] != null)
        {
            normalTexture5 = Language.finalButtonTextures[serial5];
        }
        if (serial6 <= Language.buttonsCount &&  Language.finalButtonTextures[serial6] != null)
        {
            normalTexture6 = Language.finalButtonTextures[serial6];
        }
        if (serial7 <= Language.buttonsCount &&  Language.finalButtonTextures[serial7] != null)
        {
            normalTexture7 = Language.finalButtonTextures[serial7];
        }
        if (serial8 <= Language.buttonsCount &&  Language.finalButtonTextures[serial8] != null)
        {
            normalTexture8 = Language.finalButtonTextures[serial8];
        }
        // Shows alert 1's image at once. If slot 1 stayed null, null is assigned.
        this.GetComponent<GUITexture>().texture = normalTexture1;
	}

	public virtual void Update()
	{
		// Read once into a local, so the whole chain tests one value per frame.
		int alert = currentAlert;
		if (alert == 1)
		{
			// Comparing first avoids reassigning the same texture every frame. A null slot is
			// assigned like any other.
			if (this.GetComponent<GUITexture>().texture != normalTexture1)
			{
				this.GetComponent<GUITexture>().texture = normalTexture1;
			}
		}
		else if (alert == 2)
		{
			if (this.GetComponent<GUITexture>().texture != normalTexture2)
			{
				this.GetComponent<GUITexture>().texture = normalTexture2;
			}
		}
		else if (alert == 3)
		{
			if (this.GetComponent<GUITexture>().texture != normalTexture3)
			{
				this.GetComponent<GUITexture>().texture = normalTexture3;
			}
		}
		else if (alert == 4)
		{
			if (this.GetComponent<GUITexture>().texture != normalTexture4)
			{
				this.GetComponent<GUITexture>().texture = normalTexture4;
			}
		}
		else if (alert == 5)
		{
			if (this.GetComponent<GUITexture>().texture != normalTexture5)
			{
				this.GetComponent<GUITexture>().texture = normalTexture5;
			}
		}
		else if (alert == 6)
		{
			if (this.GetComponent<GUITexture>().texture != normalTexture6)
			{
				this.GetComponent<GUITexture>().texture = normalTexture6;
			}
		}
		else if (alert == 7)
		{
			if (this.GetComponent<GUITexture>().texture != normalTexture7)
			{
				this.GetComponent<GUITexture>().texture = normalTexture7;
			}
		}
		else if (alert == 8)
		{
			if (this.GetComponent<GUITexture>().texture != normalTexture8)
			{
				this.GetComponent<GUITexture>().texture = normalTexture8;
			}
		}
	}
}
