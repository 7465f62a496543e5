// The scenes, built in code as the engine's scene files would have them: the objects and fields
// the scripts use, with blank placeholder art laid out for a 480 x 320 screen.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The index in this array is each flag button's btnNumber and the order of every Language
	/// texture array.
	/// </summary>
	public static readonly string[] languages = { "en", "fr", "de", "it", "es", "zh", "ja", "ar" };

	public static void Register()
	{
		// Boot maps to Persistent; Menu also calls Persistent itself.
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Options", Options);
		Engine.RegisterScene("VehicleSelection", Garage);
		Engine.RegisterScene("ThemeSelection", Themes);
		Engine.RegisterScene("Shop", Shop);
		Engine.RegisterScene("Boot", Persistent);
		for (int theme = 1; theme <= 4; theme++)
		{
			// A for loop shares a single variable across its iterations, so the lambda needs this
			// copy; without it, every race scene would build Race(5).
			int t = theme;
			Engine.RegisterScene("GamePlay_" + t, () => Race(t));
		}
	}

	/// <summary>
	/// Each call makes a new 64 x 64 texture, so two calls with the same name give distinct
	/// objects.
	/// </summary>
	public static Texture2D Tex(string name) { return new Texture2D(name, 64, 64); }

	// A GUI texture at (0, 0, z), local scale (0, 0, 1), with its pixel inset.
	public static GUITexture Gui(string name, string texture, float x, float y, float w, float h, float z, Transform parent = null)
	{
		// With x and y at 0 and a zero scale, the GUIElement screen rect reduces to the pixel
		// inset, so a texture made with no parent covers exactly (x, y, w, h).
		var g = new GameObject(name);
		g.transform.position = new Vector3(0, 0, z);
		g.transform.localScale = new Vector3(0, 0, 1);
		if (parent != null) g.transform.parent = parent;
		GUITexture t = g.AddComponent<GUITexture>();
		t.texture = Tex(texture);
		t.pixelInset = new Rect(x, y, w, h);
		// Every GUI texture is recorded for the next Adjust call.
		textures.Add(t);
		return t;
	}

	// A button: a GUI texture with its script.
	public static T Button<T>(string name, string texture, float x, float y, float w, float h, float z, Transform parent = null) where T : Component, new()
	{
		// The script goes on the GUI texture's own object, which lets callers reach the texture
		// through GetComponent.
		return Gui(name, texture, x, y, w, h, z, parent).gameObject.AddComponent<T>();
	}

	public static GUIText Text(string name, string text, float x, float y, float z, Transform parent = null)
	{
		var g = new GameObject(name);
		// Text gets no scale; Show places it by position and pixel offset.
		g.transform.position = new Vector3(0, 0, z);
		if (parent != null) g.transform.parent = parent;
		GUIText t = g.AddComponent<GUIText>();
		t.text = text;
		t.pixelOffset = new Vector2(x, y);
		texts.Add(t);
		return t;
	}

	// The GUI textures and texts made for the scene being built, for its AdjustGUI.
	static List<GUITexture> textures = new List<GUITexture>();
	/// <summary>
	/// These lists are static and shared by all builders; Adjust hands them over and then starts
	/// new ones.
	/// </summary>
	static List<GUIText> texts = new List<GUIText>();

	static void Adjust()
	{
		// The AdjustGUI receives only what was made since the previous Adjust, so a texture made
		// after this call is left out.
		AdjustGUI adjust = new GameObject("AdjustGUI").AddComponent<AdjustGUI>();
		adjust.TextureArray = textures.ToArray();
		adjust.TextArray1 = texts.ToArray();
		adjust.TextArray2 = new GUIText[0];
		adjust.BigFont1 = new Font("BigFont1");
		adjust.BigFont2 = new Font("BigFont2");
		textures = new List<GUITexture>();
		texts = new List<GUIText>();
	}

	// The persistent objects: the Menu scene has them, and a game started at another scene boots with them.
	static void Persistent()
	{
		// Persistent makes no GUI textures, so Boot needs no Adjust call.
		Language language = new GameObject("Language").AddComponent<Language>();
		// Every public Texture2D[] field is filled with eight textures, one per language, each
		// named as the field name without its first four characters, then an underscore and the
		// code; a field named xxxxTitle gets Title_en to Title_ar. The name must have at least
		// four characters, or Substring throws.
		foreach (FieldInfo f in typeof(Language).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(Texture2D[]))
				f.SetValue(language, Array.ConvertAll(languages, l => Tex(f.Name.Substring(4) + "_" + l)));
		new GameObject("MusicPlayingScipt").AddComponent<MusicPlayingScipt>().bgMusic = new AudioClip("menuMusic");
		new GameObject("LiveScript").AddComponent<LiveScript>();
		new GameObject("FacebookInterface").AddComponent<FacebookInterface>();
	}

	static void Menu()
	{
		// Menu builds the persistent objects itself, because Host loads Boot only before the other
		// scenes.
		Persistent();
		var menu = new GameObject("MainMenu");
		menu.AddComponent<AudioSource>();
		MainMenu main = menu.AddComponent<MainMenu>();
		main.closeSound = new AudioClip("close");
		main.frameLeft = Gui("FrameLeft", "frameLeft", 0, 0, 240, 320, 10);
		main.frameRight = Gui("FrameRight", "frameRight", 240, 0, 240, 320, 10);
		Gui("Title", "title", 120, 220, 240, 80, 1).gameObject.AddComponent<WobbleEffect>();
		MenuButton<btn_MenuPlay>("Play", 1, 170, 150);
		MenuButton<btn_MenuOptions>("Options", 2, 170, 95);
		MenuButton<btn_MenuHighscore>("Highscore", 3, 170, 40);

		Transform page = Gui("LanguagePage", "languagePage", 0, 0, 480, 320, 6).transform;
		for (int i = 0; i < languages.Length; i++)
		{
			// Four columns 110 apart and rows 90 apart: i = 5 (zh) is column 1, row 1, so x 140, y
			// 90.
			float x = 30 + (i % 4) * 110, y = 180 - (i / 4) * 90;
			LanguageSetter setter = Button<LanguageSetter>("Language_" + languages[i], "flag_" + languages[i], x, y, 90, 60, 7, page);
			setter.btnNumber = i;
			setter.gameObject.AddComponent<SelectingGUIButtons>().glowTexture = Tex("flag_" + languages[i] + "_glow");
			// The border extends 4 pixels past its 90 x 60 flag on each side (98 x 68) and sits
			// one z above it.
			setter.border = Gui("Border_" + languages[i], "border", x - 4, y - 4, 98, 68, 8, page);
		}
		btn_MenuBack back = Button<btn_MenuBack>("Back", "back", 10, 10, 80, 40, 7, page);
		back.gameObject.AddComponent<ZoomingGUINew>().serial = 8;
		back.languagePage = page;
		// The Back and Language buttons both hold the same page.
		MenuButton<btn_MenuLanguage>("Language", 0, 400, 10).languagePage = page;

		// A car on the showroom base, spun by a drag; a bar whose cutoff follows the pointer.
		var car = new GameObject("MenuCar");
		car.AddComponent<Collider>().bounds = new Bounds(Vector3.zero, new Vector3(2, 1, 4));
		car.AddComponent<VehicleBase>();
		new GameObject("LifeBar").AddComponent<Renderer>().gameObject.AddComponent<LifeBar>();
		Adjust();
	}

	static void Options()
	{
		var page = new GameObject("Options");
		page.AddComponent<AudioSource>();
		Options options = page.AddComponent<Options>();
		options.closeSound = new AudioClip("close");
		options.frameLeft = Gui("FrameLeft", "frameLeft", 0, 0, 240, 320, 10);
		options.frameRight = Gui("FrameRight", "frameRight", 240, 0, 240, 320, 10);
		// The option screen's text uses serial 43.
		Gui("OptionScreen", "optionScreen", 40, 60, 400, 240, 1).gameObject.AddComponent<StaticGUI>().serial = 43;
		// Steering tilt/touch, acceleration manual/auto, music on/off, sound on/off.
		int[,] serials = { { 4, 7 }, { 6, 5 }, { 24, 25 }, { 24, 25 } };
		// Option i takes row i of the serial pairs; the rows fall from y 230 to 80 in steps of 50,
		// and the music and sound rows share serials 24 and 25.
		for (int i = 0; i < 4; i++)
		{
			btn_Options option = Button<btn_Options>("Option" + (i + 1), "button", 280, 230 - i * 50, 120, 40, 2);
			option.btnNumber = i + 1;
			option.serial1 = serials[i, 0];
			option.serial2 = serials[i, 1];
		}
		Button<btn_OptionsBack>("Back", "back", 10, 10, 80, 40, 2).gameObject.AddComponent<ZoomingGUIButtons>().glowTexture = Tex("back_glow");
		Adjust();
	}

	static T MenuButton<T>(string name, int serial, float x, float y) where T : Component, new()
	{
		// Menu buttons are 140 x 50 with the texture named button at z 2.
		T button = Button<T>(name, "button", x, y, 140, 50, 2);
		button.gameObject.AddComponent<ZoomingGUINew>().serial = serial;
		return button;
	}
}
