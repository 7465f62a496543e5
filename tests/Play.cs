// Test helper: a fresh engine, fresh game statics and stand-ins, then the scene as the example
// builds it, driven with the example's own commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// The static fields of the game and of the global stand-ins (billing, ads) before anything runs.
	static readonly List<(FieldInfo field, object value)> statics = typeof(MainMenu).Assembly.GetTypes()
		.Concat(typeof(Billing).Assembly.GetTypes().Where(t => t.Namespace == null))
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

	public static void Start(string scene, bool mobile = false, params (string key, int value)[] prefs)
	{
		foreach (var s in statics) s.field.SetValue(null, s.value);
		Host.Start(scene, mobile, null);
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
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		PlayerPrefs.SetInt("option1", steering);
		PlayerPrefs.SetInt("option2", acceleration);
		PlayerPrefs.SetInt("instructionsDisplay", 1);
		Do("tap PlayRace", "wait 1");
		return Engine.Objects.Select(o => o.GetComponent<GamePlay>()).First(g => g != null);
	}

	// A private field of a script.
	public static T Get<T>(object script, string field)
	{
		return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(script);
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c, TextWriter.Null);
		Assert.Empty(Engine.errors);
	}

	public static GameObject Find(string name) { return Engine.Objects.First(o => o.name == name); }

	public static T Find<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	public static string Texture(string name) { return Find<GUITexture>(name).texture.name; }
}
