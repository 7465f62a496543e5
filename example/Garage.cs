// The garage scene (VehicleSelection): the showroom with eight cars, their stats bars, paint,
// tyres and upgrades, the lock and buy alert, and the navigation buttons.
using System;
using UnityEngine;

public static partial class Scenes
{
	// A label prefab: a GUI text outside the scene, that AKLabel instantiates.
	public static Transform LabelPrefab()
	{
		var g = new GameObject("Label");
		g.AddComponent<GUIText>();
		return Engine.Prefab(g).transform;
	}

	/// <summary>
	/// Makes an empty object, parented only when a parent is given; the Features, Lock and Alert
	/// groups below are made with no parent, so they stay at the root and hold the buttons passed
	/// to them as parent.
	/// </summary>
	public static GameObject Group(string name, Transform parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		return g;
	}

	// A renderer with blank art, and a bounds of the given size.
	public static Renderer Mesh(string name, Transform parent, Vector3 size)
	{
		// The bounds setter keeps only the size, so the box always sits centred on the new object;
		// a size of (2, 1, 4) gives a car-sized box.
		Renderer r = Group(name, parent).AddComponent<Renderer>();
		r.bounds = new Bounds(Vector3.zero, size);
		return r;
	}

	static Texture[] Textures(string prefix)
	{
		var textures = new Texture[8];
		// Names count from 1, so the prefix car3_paint gives car3_paint1 to car3_paint8 at indices
		// 0 to 7; the count is fixed at eight.
		for (int i = 0; i < 8; i++) textures[i] = Tex(prefix + (i + 1));
		return textures;
	}

	static void Garage()
	{
		Transform labelPrefab = LabelPrefab();
		var showroom = new GameObject("Showroom");
		showroom.AddComponent<AudioSource>();
		// The collider box is 4 x 2 x 6 around the showroom, wider and longer than the 2 x 1 x 4
		// cars placed under it.
		showroom.AddComponent<Collider>().bounds = new Bounds(Vector3.zero, new Vector3(4, 2, 6));
		VehicleDisplayRotation vdr = showroom.AddComponent<VehicleDisplayRotation>();
		vdr.closeSound = new AudioClip("close");
		vdr.cashSound = new AudioClip("cash");
		vdr.tickSound = new AudioClip("tick");
		vdr.font = new Font("font");
		vdr.labelPrefab = labelPrefab;
		// The two frames split the 480 x 320 layout into halves at x 0 and 240, at z 10, higher
		// than any other texture in this scene.
		vdr.frameLeft = Gui("FrameLeft", "frameLeft", 0, 0, 240, 320, 10);
		vdr.frameRight = Gui("FrameRight", "frameRight", 240, 0, 240, 320, 10);
		// Both arrays run in parallel: index i holds Car(i+1) and that same car's reflection mesh.
		vdr.vehiclesArray = new Transform[8];
		vdr.vehiclesReflectonArray = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			Renderer car = Mesh("Car" + (i + 1), showroom.transform, new Vector3(2, 1, 4));
			VehicleTextureLinks links = car.gameObject.AddComponent<VehicleTextureLinks>();
			// The reflection is a child of its own car, not of the showroom.
			links.reflection = Mesh("Reflection" + (i + 1), car.transform, new Vector3(2, 1, 4)).transform;
			links.wheels = Group("Wheels", car.transform).transform;
			links.reflectionWheels = Group("ReflectionWheels", car.transform).transform;
			// Each wheel group gets four meshes named Wheel0 to Wheel3; the reflection wheels
			// repeat the same names under their own group.
			for (int w = 0; w < 4; w++)
			{
				Mesh("Wheel" + w, links.wheels, new Vector3(0.4f, 0.4f, 0.4f));
				Mesh("Wheel" + w, links.reflectionWheels, new Vector3(0.4f, 0.4f, 0.4f));
			}
			links.textures = Textures("car" + (i + 1) + "_paint");
			links.tyres = Textures("car" + (i + 1) + "_tyre");
			vdr.vehiclesArray[i] = car.transform;
			vdr.vehiclesReflectonArray[i] = links.reflection;
		}
		vdr.speedBar = Gui("SpeedBar", "bar", 20, 280, 120, 10, 2);
		vdr.handlingBar = Gui("HandlingBar", "bar", 20, 260, 120, 10, 2);
		vdr.breakBar = Gui("BrakeBar", "bar", 20, 240, 120, 10, 2);
		vdr.speedMaxLine = Gui("SpeedMaxLine", "maxLine", 0, 278, 2, 14, 3);
		vdr.handlingMaxLine = Gui("HandlingMaxLine", "maxLine", 0, 258, 2, 14, 3);
		vdr.breakMaxLine = Gui("BrakeMaxLine", "maxLine", 0, 238, 2, 14, 3);
		vdr.cashGui = Gui("Cash", "cash", 0, 0, 20, 20, 2);

		Transform features = Group("Features").transform;
		vdr.featuresGroup = features;
		string[] tabs = { "Paint", "Tyres", "Upgrade" };
		// The tabs are type 1 with numbers 2 to 4 and serials 10 to 12, each 60 x 25, at x 20, 85
		// and 150.
		for (int i = 0; i < 3; i++) GarageButton(tabs[i], 1, i + 2, 10 + i, 20 + i * 65, 150, 60, 25, features, labelPrefab);
		for (int i = 1; i <= 8; i++)
		{
			// Four columns 45 apart and two rows: i = 6 gives column 1, row 1, so x 65, y 55.
			// Paint and tyre buttons share each spot and are told apart by type 2 or 3; all of
			// them carry serial 99.
			float x = 20 + (i - 1) % 4 * 45, y = 100 - (i - 1) / 4 * 45;
			GarageButton("Paint" + i, 2, i, 99, x, y, 40, 40, features, labelPrefab);
			GarageButton("Tyre" + i, 3, i, 99, x, y, 40, 40, features, labelPrefab);
		}
		string[] upgrades = { "Speed", "Handling", "Braking" };
		// Upgrade buttons are type 4 with numbers 1 to 3, and their zoom serial equals the button
		// serial, 13 to 15.
		for (int i = 1; i <= 3; i++)
			GarageButton("Upgrade" + upgrades[i - 1], 4, i, 12 + i, 20 + (i - 1) * 65, 100, 60, 40, features, labelPrefab).gameObject.AddComponent<ZoomingGUINew>().serial = 12 + i;
		// Both borders start at inset (0, 0) inside Features.
		vdr.colourBorder = Gui("ColourBorder", "border", 0, 0, 40, 40, 3, features);
		vdr.tyreBorder = Gui("TyreBorder", "border", 0, 0, 40, 40, 3, features);

		Transform lockGroup = Group("Lock").transform;
		vdr.lockGroup = lockGroup;
		// The Buy button and the small cash display belong to the Lock group.
		Button<btn_VehicleBuyAlert>("Buy", "buy", 200, 55, 80, 35, 2, lockGroup).fbTexture = Tex("facebookLogin");
		vdr.cashGuiSmall = Gui("CashSmall", "cashSmall", 290, 62, 20, 20, 2, lockGroup);

		Transform alert = Group("Alert").transform;
		vdr.alertGroup = alert;
		AlertBackground(alert);
		// The alert buttons sit at z 8, one above the alert background at 7; only the Confirm and
		// GetCoins textures (serials 16 and 18) are kept on the display script.
		vdr.buyButton = ZoomButton<btn_VehicleBuyConfirm>("Confirm", 16, 130, 80, alert, 8).GetComponent<GUITexture>();
		ZoomButton<btn_VehicleBuyCancel>("Cancel", 17, 260, 80, alert, 8);
		vdr.getcoinsButton = ZoomButton<btn_VehicleDisplayShop>("GetCoins", 18, 195, 130, alert, 8).GetComponent<GUITexture>();
		vdr.hideBg = Gui("HideBg", "dim", 0, 0, 480, 320, 9).transform;

		// The navigation buttons belong to no group.
		Button<btn_VehicleNext>("Next", "next", 430, 150, 40, 40, 2);
		Button<btn_VehiclePrev>("Prev", "prev", 250, 150, 40, 40, 2);
		ZoomButton<btn_VS_Back>("Back", 8, 10, 10);
		Button<btn_VehicleDisplayShop>("Shop", "shop", 90, 10, 70, 35, 2);
		Button<btn_VS_Restore>("Restore", "restore", 170, 10, 70, 35, 2);
		ZoomButton<btn_VehicleUnlockAll>("UnlockAll", 46, 320, 10);
		ZoomButton<btn_VehiclePlay>("PlayRace", 1, 400, 10);

		// The selection script sits on its own object and shares the scene's label prefab with the
		// showroom script.
		var selection = new GameObject("VehicleSelection").AddComponent<VehicleSelection>();
		selection.labelPrefab = labelPrefab;
		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<SmoothFollowCopy>().target = showroom.transform;
		// Adjust comes last, so the AdjustGUI receives every texture made above.
		Adjust();
	}

	static btn_VehicleSelection GarageButton(string name, int type, int number, int serial, float x, float y, float w, float h, Transform parent, Transform labelPrefab)
	{
		// The texture and glow names are the lower-cased name: Paint3 uses paint3 and paint3_glow.
		btn_VehicleSelection b = Button<btn_VehicleSelection>(name, name.ToLower(), x, y, w, h, 2, parent);
		b.btnType = type;
		b.btnNumber = number;
		b.serial = serial;
		b.glowTexture = Tex(name.ToLower() + "_glow");
		b.labelPrefab = labelPrefab;
		return b;
	}

	// A button whose texture is the Language object's, by serial.
	static T ZoomButton<T>(string name, int serial, float x, float y, Transform parent = null, float z = 2) where T : Component, new()
	{
		// Every zoom button uses the texture named button at 70 x 35, so Back at (10, 10) covers x
		// 10 to 80 and y 10 to 45.
		T button = Button<T>(name, "button", x, y, 70, 35, z, parent);
		button.gameObject.AddComponent<ZoomingGUINew>().serial = serial;
		return button;
	}
}
