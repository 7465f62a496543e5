/*
 * Builds and drives an on-screen button that is a cloned prefab carrying a GUITexture. The
 * constructor loads a normal and a glow texture from Resources and sets the pixel inset so the
 * texture is centred on a screen position. setNormal and setGlow swap which texture is shown.
 * setPosition and setScale keep that centring as the anchor or the scale changes.
 */
using System;
using UnityEngine;

[Serializable]
public class AKButton : MonoBehaviour
{
	private Transform self;

	private Texture2D normalTexture;

	private Texture2D glowTexture;

	private Vector2 position;

	private Vector2 scale;

	/// <summary>
	/// The pixel inset is centred on pos. For a 100×50 texture at scale 1 and pos (200,300), the
	/// inset is (150, 275, 100, 50).
	/// </summary>
	public AKButton(Transform prefab, string normalImagePath, string glowImagePath, Vector2 pos)
	{
		this.normalTexture = (Resources.Load(normalImagePath) as Texture2D);
		this.glowTexture = (Resources.Load(glowImagePath) as Texture2D);
		this.scale = new Vector2(1f, 1f);
		this.position = pos;
		this.self = (Transform)UnityEngine.Object.Instantiate(prefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
		this.self.GetComponent<GUITexture>().texture = this.normalTexture;
		this.self.GetComponent<GUITexture>().pixelInset = new Rect(-(float)this.self.GetComponent<GUITexture>().texture.width * this.scale.x / 2f + this.position.x, -(float)this.self.GetComponent<GUITexture>().texture.height * this.scale.y / 2f + this.position.y, this.self.GetComponent<GUITexture>().texture.width * this.scale.x, this.self.GetComponent<GUITexture>().texture.height * this.scale.y);
	}

	public void setNormal()
	{
		this.self.GetComponent<GUITexture>().texture = this.normalTexture;
	}

	public void setGlow()
	{
		this.self.GetComponent<GUITexture>().texture = this.glowTexture;
	}

	public void setPosition(Vector2 pos)
	{
		// Only x and y of the inset change, so width and height from the last constructor or
		// setScale call are kept. The half-size offset uses whatever texture is showing now.
		float x = -(float)this.self.GetComponent<GUITexture>().texture.width * this.scale.x / 2f + pos.x;
		Rect rect = this.self.GetComponent<GUITexture>().pixelInset;
		rect.x = x;
		this.self.GetComponent<GUITexture>().pixelInset = rect;
		float y = -(float)this.self.GetComponent<GUITexture>().texture.height * this.scale.y / 2f + pos.y;
		Rect rect2 = this.self.GetComponent<GUITexture>().pixelInset;
		rect2.y = y;
		this.self.GetComponent<GUITexture>().pixelInset = rect2;
		this.position = pos;
	}

	public Vector2 getPosition()
	{
		return this.position;
	}

	/// <summary>
	/// Rebuilds the whole inset from the stored position, so the button grows or shrinks about its
	/// centre rather than its corner.
	/// </summary>
	public void setScale(Vector2 scl)
	{
		this.scale = scl;
		this.self.GetComponent<GUITexture>().pixelInset = new Rect(-(float)this.self.GetComponent<GUITexture>().texture.width * this.scale.x / 2f + this.position.x, -(float)this.self.GetComponent<GUITexture>().texture.height * this.scale.y / 2f + this.position.y, this.self.GetComponent<GUITexture>().texture.width * this.scale.x, this.self.GetComponent<GUITexture>().texture.height * this.scale.y);
	}

	public Vector2 getScale()
	{
		return this.scale;
	}

	public void setColor(Color color)
	{
	}

	public void update()
	{
		MonoBehaviour.print("asdfasdfasdfadsf");
	}
}
