// Test helper: a fresh engine, fresh game statics and stand-ins, then the scene as the example
// builds it, driven with the example's own commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Facebook;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// The static fields of the game and of the global stand-ins (billing, ads) before anything runs.
	static readonly List<(FieldInfo field, object value)> statics = typeof(MainMenu).Assembly.GetTypes()
		.Concat(typeof(Billing).Assembly.GetTypes().Where(t => t.Namespace == null || t.Namespace == "Facebook"))
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

	// A social graph for the Facebook stand-in, when a test gives one.
	public static string Graph;

	public static void Start(string scene, bool mobile = false, params (string key, int value)[] prefs)
	{
		// Every static goes back to its first value so nothing leaks between tests. This only
		// holds because parallel test runs are disabled.
		foreach (var s in statics) s.field.SetValue(null, s.value);
		if (Graph != null)
		{
			// The graph file is written before Host.Start so the scene can read it while it
			// starts.
			FB.graphFile = Path.GetTempFileName();
			File.WriteAllText(FB.graphFile, Graph);
		}
		Host.Start(scene, mobile, null);
		// These prefs are written after the scene has started.
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
	}

	// The garage, entered from the menu with the cash given.
	public static void Garage(int cash)
	{
		Start("Menu", false, ("availableCash", cash));
		Do("wait 40", "tap Play", "wait 60");
	}

	// A race, reached through the garage's Play with the options (steering, acceleration) and prefs given.
	public static GamePlay Race(int steering = 1, int acceleration = 1, bool mobile = false, params (string key, int value)[] prefs)
	{
		Start("Menu", mobile);
		Do("wait 40", "tap Play", "wait 60");
		// These are set in the garage just before PlayRace, so the race reads them.
		// instructionsDisplay 1 goes with them.
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		PlayerPrefs.SetInt("option1", steering);
		PlayerPrefs.SetInt("option2", acceleration);
		PlayerPrefs.SetInt("instructionsDisplay", 1);
		Do("tap PlayRace", "wait 1");
		// This throws if the race has no GamePlay.
		return Engine.Objects.Select(o => o.GetComponent<GamePlay>()).First(g => g != null);
	}

	// Sends the traffic far ahead, out of the way, and puts one car where the test wants it.
	public static Vehicle Place(GamePlay game, float dx, float dz, int index = 0)
	{
		// A z of 1000 keeps the other cars from reaching the player during the test.
		foreach (Vehicle v in game.opponents) v.body.position = new Vector3(v.body.position.x, v.body.position.y, 1000);
		Vehicle car = game.opponents[index];
		Vector3 p = game.player.body.position;
		car.body.position = new Vector3(p.x + dx, -4.4f, p.z + dz);
		car.speed = 0;
		return car;
	}

	// Runs the race up to speed, sets the score and crashes head-on; the continue alert is up.
	public static GamePlay Crash(GamePlay game, int score)
	{
		// 160 frames of full throttle give enough speed for a head-on hit to end the race. The 210
		// frames afterwards let the continue alert come up.
		Do("axis Vertical 1", "wait 160");
		GamePlay.score = score;
		Place(game, 0, 2);
		Do("wait 1", "axis Vertical 0", "wait 210");
		return game;
	}

	// A private field of a script.
	public static T Get<T>(object script, string field)
	{
		// A wrong field name makes GetField return null, and the call then throws.
		return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(script);
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c, TextWriter.Null);
		// Errors are checked only after all commands, so any logged error fails the test.
		Assert.Empty(Engine.errors);
	}

	/// <summary>
	/// This throws when no object has the name, and takes the first object when several do.
	/// </summary>
	public static GameObject Find(string name) { return Engine.Objects.First(o => o.name == name); }

	public static T Find<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	public static string Texture(string name) { return Find<GUITexture>(name).texture.name; }
}
