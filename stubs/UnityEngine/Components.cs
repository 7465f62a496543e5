// Stand-in for Unity's engine (UnityEngine): the components and assets the scripts use. Nothing is
// drawn or heard: textures, clips and fonts are blank placeholders with a name; what is set is kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;

		public Texture() { }

		public Texture(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name, int width, int height) : base(name, width, height) { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Font : Object
	{
		public int fontSize;

		public Font(string name) { this.name = name; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Color color = Color.white;
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			properties = new Dictionary<string, object>(source.properties);
		}

		public void SetFloat(string property, float value) { properties[property] = value; }

		public float GetFloat(string property) { return properties.TryGetValue(property, out object v) ? (float)v : 0f; }

		public void SetVector(string property, Vector4 value) { properties[property] = value; }
	}

	/// <summary>
	/// Any path gives a new 64 x 64 texture here, unlike Unity, which returns null when no asset is
	/// found at that path.
	/// </summary>
	public static class Resources
	{
		// A blank placeholder named after the path.
		public static Object Load(string path) { return new Texture2D(path, 64, 64); }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum TextAlignment { Left, Center, Right }

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class GUIElement : Behaviour
	{
		// The screen rect: the world position in viewport units, widened by the local scale, plus the inset.
		internal virtual Rect ScreenRect(Rect inset)
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w / 2 + inset.x, p.y * h - s.y * h / 2 + inset.y, s.x * w + inset.width, s.y * h + inset.height);
		}

		/// <summary>
		/// Only GUITexture overrides HitTest, so a GUIText never hits in this stub, while Unity
		/// tests any GUI element against its screen area.
		/// </summary>
		public virtual bool HitTest(Vector3 point) { return false; }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect GetScreenRect() { return ScreenRect(pixelInset); }

		public override bool HitTest(Vector3 point) { return GetScreenRect().Contains(point); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Vector2 pixelOffset;
		public Font font;
		public int fontSize;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public FontStyle fontStyle;
		public Color color = Color.white;
		public Material material = new Material();

		internal override Component Copy()
		{
			var t = (GUIText)base.Copy();
			t.material = new Material(material);
			return t;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying;
		// The clip PlayOneShot played last.
		public AudioClip lastOneShot;

		/// <summary>
		/// Only a flag is set, and it stays true until Stop or Pause, since no clip ever ends here
		/// as it would in Unity.
		/// </summary>
		public void Play() { isPlaying = clip != null; }

		public void Stop() { isPlaying = false; }

		public void Pause() { isPlaying = false; }

		public void PlayOneShot(AudioClip shot) { lastOneShot = shot; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Here this is a plain field, while in Unity reading Renderer.material gives the renderer
		/// its own copy of the material.
		/// </summary>
		public Material material = new Material();
		Vector3 size;

		// The box the renderer takes, centred on the object.
		public Bounds bounds
		{
			get { return new Bounds(transform.position, size); }
			set { size = value.size; }
		}

		internal override Component Copy()
		{
			var r = (Renderer)base.Copy();
			r.material = new Material(material);
			return r;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		Vector3 size;

		public Bounds bounds
		{
			get { return new Bounds(transform.position, size); }
			set { size = value.size; }
		}
	}
}
