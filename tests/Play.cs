// Test helper: a fresh engine, fresh game statics and stand-ins, then the scene as the example
// builds it, driven with the example's own commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static void Start(string scene, bool mobile = false, params (string key, int value)[] prefs)
	{
		foreach (Type type in typeof(MainMenu).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		GoogleMobileAd.IsRewardedVideoReady = true;
		GoogleMobileAd.interstitialsShown = 0;
		Host.Start(scene, mobile, null);
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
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
