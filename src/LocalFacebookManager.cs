using System;
using System.Collections.Generic;
using UnityEngine;

// The Facebook data the leaderboard shows, as FacebookInterface loads it.
public class LocalFacebookManager
{
	/// <summary>
	/// Nothing here creates these collections, so each is null until assigned.
	/// </summary>
	public static List<object> scores;	// {"user": {"id", "name"}, "score"}, best first
	public static List<object> friends;	// {"id", "first_name", "picture": {"data": {"url"}}}
	public static Dictionary<String, Texture> friendImages;	// photo by user id
}
