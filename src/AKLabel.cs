/*
 * Wraps one on-screen text label: the constructor clones a GUIText prefab, the setters write
 * through to that component, and position, opacity (0–255) and the active flag are mirrored in
 * fields.
 */
using System;
using UnityEngine;

[Serializable]
public class AKLabel
{
	public Transform self;

	public Vector2 position;

	public int iTag;

	public float opacity;

	public bool active;

	public AKLabel(Transform prefab, Vector3 pos, string text, float size)
	{
		// The clone sits at viewport centre with pos.z kept, and setPosition's pixel offset then
		// moves the text from that centre.
		this.self = (Transform)UnityEngine.Object.Instantiate(prefab, new Vector3(0.5f, 0.5f, pos.z), Quaternion.identity);
		this.self.GetComponent<GUIText>().text = text;
		this.self.GetComponent<GUIText>().fontSize = (int)size;
		this.opacity = 255f;
		this.active = true;
		this.setPosition(pos);
	}

	public void setString(string text)
	{
		this.self.GetComponent<GUIText>().text = text;
	}

	public void setPosition(Vector2 pos)
	{
		this.position = pos;
		this.self.GetComponent<GUIText>().pixelOffset = pos;
	}

	public void setAnchor(TextAnchor anchor)
	{
		this.self.GetComponent<GUIText>().anchor = anchor;
	}

	public void setAlignment(TextAlignment alignment)
	{
		this.self.GetComponent<GUIText>().alignment = alignment;
	}

	public void setColor(Color color)
	{
		// The given colour's alpha is replaced by the stored opacity, so opacity 51 gives alpha
		// 0.2.
		color.a = this.opacity / 255f;
		this.self.GetComponent<GUIText>().material.color = color;
	}

	public void setOpacity(float value)
	{
		this.opacity = value;
		Color color = this.self.GetComponent<GUIText>().material.color;
		color.a = value / 255f;
		this.self.GetComponent<GUIText>().material.color = color;
	}

	public void setActive(bool value)
	{
		this.active = value;
		this.self.gameObject.active = value;
	}
}
